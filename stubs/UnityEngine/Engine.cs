// Stand-in for Unity's player loop: Awake/Start/Update/OnGUI by name, coroutines, Instantiate and end-of-frame Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		static readonly List<GameObject> all = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Object> destroyQueue = new List<Object>();
		static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		// While the host builds its scene, Awake waits for EndLoad, as it does for a scene that Unity loads.
		public static bool Loading;
		public static readonly List<Exception> Errors = new List<Exception>();

		public static void Reset()
		{
			all.Clear(); coroutines.Clear(); destroyQueue.Clear(); Errors.Clear();
			Time.time = 0; Loading = false;
		}

		internal static void Register(GameObject go) { all.Add(go); }

		// A prefab: an asset outside the scene, that gets no frames and is found by nobody; its clones are in the scene.
		public static void MakeAsset(GameObject go)
		{
			List<GameObject> list = new List<GameObject>();
			Hierarchy(go, list);
			foreach (GameObject g in list) all.Remove(g);
		}

		public static IEnumerable<GameObject> Objects { get { return all.FindAll(g => !g.destroyed); } }

		static IEnumerable<MonoBehaviour> Behaviours(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour m && !m.destroyed) yield return m;
		}

		static void Hierarchy(GameObject go, List<GameObject> into)
		{
			into.Add(go);
			foreach (Transform t in go.transform.children.ToArray())
				if (t.gameObject.activeSelf) Hierarchy(t.gameObject, into);
		}

		static void Wake(MonoBehaviour m)
		{
			if (!m.awoken) { m.awoken = true; Call(m, "Awake", null, false); }
			Call(m, "OnEnable", null, false);
		}

		internal static void Added(Component c)
		{
			if (!Loading && c is MonoBehaviour m && c.gameObject.activeInHierarchy) Wake(m);
		}

		internal static void ActivationChanged(GameObject go, bool nowActive)
		{
			if (Loading) return;
			List<GameObject> list = new List<GameObject>();
			Hierarchy(go, list);
			foreach (GameObject g in list)
				foreach (MonoBehaviour m in Behaviours(g))
				{
					if (nowActive) Wake(m);
					else if (m.awoken) { Call(m, "OnDisable", null, false); coroutines.RemoveAll(co => co.owner == (object)m); }
				}
		}

		public static void EndLoad()
		{
			Loading = false;
			foreach (GameObject go in all.ToArray())
				if (!go.destroyed && go.activeInHierarchy)
					foreach (MonoBehaviour m in Behaviours(go)) if (!m.awoken) Wake(m);
		}

		public static void Frame()
		{
			Time.time += Time.deltaTime;
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject go in all.ToArray())
				if (!go.destroyed && go.activeInHierarchy) live.AddRange(Behaviours(go));
			foreach (MonoBehaviour m in live)
				if (m.enabled && !m.started && Live(m)) { m.started = true; Call(m, "Start", null, false); }
			foreach (string message in new[] { "Update", "", "LateUpdate", "OnGUI" })
			{
				if (message == "") { StepCoroutines(); continue; }
				foreach (MonoBehaviour m in live)
					if (m.enabled && m.started && Has(m, message) && Live(m)) Call(m, message, null, false);
			}
			Input.EndFrame();
			ProcessDestroy();
		}

		static bool Live(MonoBehaviour m) { return !m.destroyed && m.gameObject.activeInHierarchy; }

		static bool Has(Component target, string name)
		{
			return Methods(target.GetType(), name).Length > 0;
		}

		static MethodInfo[] Methods(Type type, string name)
		{
			if (!methods.TryGetValue((type, name), out MethodInfo[] found))
			{
				List<MethodInfo> list = new List<MethodInfo>();
				for (Type t = type; t != null && t != typeof(Component); t = t.BaseType)
					foreach (MethodInfo mi in t.GetMethods(Flags | BindingFlags.DeclaredOnly))
						if (mi.Name == name && mi.GetParameters().Length <= 1) list.Add(mi);
				methods[(type, name)] = found = list.ToArray();
			}
			return found;
		}

		public static object Call(Component target, string name, object arg, bool hasArg)
		{
			MethodInfo[] found = Methods(target.GetType(), name);
			if (found.Length == 0) return null;
			MethodInfo method = Array.Find(found, mi => mi.GetParameters().Length == (hasArg ? 1 : 0)) ?? found[0];
			object[] args = method.GetParameters().Length == 0 ? null : new[] { arg };
			try { return method.Invoke(target, args); }
			catch (TargetInvocationException e) { Report(e.InnerException); }
			catch (ArgumentException e) { Report(e); }
			return null;
		}

		public static void Report(Exception e)
		{
			Errors.Add(e);
			Console.Error.WriteLine("Exception: " + e);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = owner };
			if (routine == null) { co.done = true; return co; }
			co.stack.Push(routine);
			Step(co);
			if (!co.done) coroutines.Add(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine co in coroutines) if (co.owner == (object)owner) co.done = true;
		}

		static void Step(Coroutine co)
		{
			while (co.stack.Count > 0)
			{
				IEnumerator it = co.stack.Peek();
				bool more;
				try { more = it.MoveNext(); }
				catch (Exception e) { Report(e); break; }
				if (!more) { co.stack.Pop(); continue; }
				object y = it.Current;
				if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
				if (y is WaitForSeconds w) co.wait = w.seconds;
				else if (y is Coroutine c) co.waitFor = c;
				return;
			}
			co.done = true;
		}

		static void StepCoroutines()
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done || co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { co.done = true; continue; }
				if (co.waitFor != null && !co.waitFor.done) continue;
				co.waitFor = null;
				if (co.wait > 0 && (co.wait -= Time.deltaTime) > 0.0001f) continue;
				co.wait = 0;
				Step(co);
			}
			coroutines.RemoveAll(co => co.done);
		}

		internal static void QueueDestroy(Object obj)
		{
			if (!ReferenceEquals(obj, null) && !obj.destroyed) destroyQueue.Add(obj);
		}

		static void ProcessDestroy()
		{
			if (destroyQueue.Count == 0) return;
			Object[] queue = destroyQueue.ToArray();
			destroyQueue.Clear();
			foreach (Object o in queue)
			{
				if (o.destroyed) continue;
				if (o is GameObject go)
				{
					Transform p = go.transform.parent;
					if (!ReferenceEquals(p, null)) p.children.Remove(go.transform);
					DestroyTree(go);
				}
				else if (o is Component c && !(c is Transform))
				{
					if (c is MonoBehaviour m && m.awoken) Call(m, "OnDestroy", null, false);
					c.destroyed = true;
					c.owner.components.Remove(c);
				}
			}
			all.RemoveAll(g => g.destroyed);
		}

		static void DestroyTree(GameObject go)
		{
			foreach (Transform t in go.transform.children.ToArray()) DestroyTree(t.gameObject);
			foreach (MonoBehaviour m in Behaviours(go)) if (m.awoken) Call(m, "OnDestroy", null, false);
			foreach (Component c in go.components) c.destroyed = true;
			go.destroyed = true;
		}

		internal static GameObject Find(string name)
		{
			string path = name.TrimStart('/');
			int slash = path.IndexOf('/');
			string first = slash < 0 ? path : path.Substring(0, slash);
			foreach (GameObject go in all)
			{
				if (go.destroyed || !go.activeInHierarchy || go.name != first) continue;
				if (slash < 0) return go;
				Transform t = go.transform.FindChild(path.Substring(slash + 1));
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}

		internal static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in all)
				if (!go.destroyed && go.activeInHierarchy)
				{
					Component c = go.GetComponent(type);
					if (c != null) return c;
				}
			return null;
		}

		// Instantiate: clones the whole hierarchy with its components, copies public and [SerializeField] fields,
		// points references into the original hierarchy at the clones, then runs Awake.
		internal static Object Clone(Object original)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			bool loading = Loading;
			Loading = true;
			GameObject copy = CloneTree(source, null, map);
			copy.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
			Loading = loading;
			if (!Loading && copy.activeInHierarchy)
			{
				List<GameObject> list = new List<GameObject>();
				Hierarchy(copy, list);
				foreach (GameObject g in list) foreach (MonoBehaviour m in Behaviours(g)) Wake(m);
			}
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.activeSelf = source.activeSelf;
			Transform t = copy.transform, s = source.transform;
			if (parent != null) { parent.children.Add(t); SetParentRaw(t, parent); }
			t.localPosition = s.localPosition; t.localScale = s.localScale; t.localRotation = s.localRotation;
			map[source] = copy;
			map[s] = t;
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component cc = (Component)Activator.CreateInstance(c.GetType());
				copy.Attach(cc);
				map[c] = cc;
			}
			foreach (Transform child in s.children) if (!child.destroyed) CloneTree(child.gameObject, t, map);
			return copy;
		}

		static readonly FieldInfo parentField = typeof(Transform).GetField("_parent", Flags);
		static void SetParentRaw(Transform t, Transform parent) { parentField.SetValue(t, parent); }

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(Flags | BindingFlags.DeclaredOnly))
				{
					if (f.IsLiteral || f.IsInitOnly || f.IsNotSerialized) continue;
					if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false) && !f.Name.StartsWith("<")) continue;
					object v = f.GetValue(from);
					if (Copyable(f.FieldType)) f.SetValue(to, Map(v, map));
				}
		}

		static bool Copyable(Type t)
		{
			if (t.IsArray) return Copyable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Copyable(t.GetGenericArguments()[0]);
			return t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || t.IsDefined(typeof(SerializableAttribute), false);
		}

		static object Map(object v, Dictionary<Object, Object> map)
		{
			if (v is Object o) return map.TryGetValue(o, out Object m) ? m : o;
			if (v is Array a)
			{
				Array copy = (Array)a.Clone();
				if (a.Rank == 1 && !a.GetType().GetElementType().IsValueType)
					for (int i = 0; i < a.Length; i++) copy.SetValue(Map(a.GetValue(i), map), i);
				return copy;
			}
			if (v is IList list && v.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in list) copy.Add(Map(e, map));
				return copy;
			}
			return v;
		}
	}
}
