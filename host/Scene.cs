// The scene that Unity would have loaded: one object for each script, under the UI root, with the children and components
// that the script reads off its own object; each prefab a blank object carrying what the scripts read off its clones;
// every empty inspector field filled.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scene
{
	// The outside code's own MonoBehaviours (stand-ins), which are not game scripts.
	static readonly HashSet<string> outside = new HashSet<string> {
		"UIWidget", "UISprite", "UISlicedSprite", "UIFilledSprite", "UILabel", "UIPanel", "UIGrid", "UISlider", "UIInput",
		"UITexture", "UIImageButton", "UIFont", "UIDraggablePanel", "UIRoot", "UICheckbox", "iTween" };

	static readonly Assembly game = typeof(UIWidget).Assembly;
	static Dictionary<string, GameObject> prefabs;
	static HashSet<string> prefabSlots;
	public static readonly Dictionary<Type, GameObject> Objects = new Dictionary<Type, GameObject>();
	public static GameObject Root;

	static Type[] scriptTypes;
	public static IEnumerable<Type> ScriptTypes()
	{
		return scriptTypes = scriptTypes ?? game.GetTypes().Where(t => t.Namespace == null && typeof(MonoBehaviour).IsAssignableFrom(t)
			&& !t.IsAbstract && !outside.Contains(t.Name)).OrderBy(t => t.Name, StringComparer.Ordinal).ToArray();
	}

	public static void Build()
	{
		prefabs = new Dictionary<string, GameObject>();
		prefabSlots = Scripts.PrefabSlots();
		Objects.Clear();
		HashSet<string> onClones = new HashSet<string>(prefabSlots.SelectMany(Scripts.CloneParts).Select(p => p.Item2).Where(c => c != null));
		Root = new GameObject("UI Root");
		(Root.AddComponent(typeof(UIRoot)) as UIRoot).manualHeight = 960;
		Child(Root, "Camera").AddComponent(typeof(Camera));
		foreach (Type type in ScriptTypes())
		{
			if (onClones.Contains(type.Name)) continue;
			GameObject go = type.Name == "MyUIRoot" ? Root : Child(Root, type.Name);
			go.AddComponent(type);
			Objects[type] = go;
		}
		foreach (KeyValuePair<Type, GameObject> pair in Objects.ToArray()) Lay(pair.Value, pair.Key.Name);
		foreach (GameObject go in Engine.Objects.ToArray()) FillAll(go);
	}

	public static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	// Makes (or finds) the object at a path below go, carrying the component if one is named.
	static GameObject At(GameObject go, string path, string component)
	{
		foreach (string part in path.Split('/'))
		{
			if (part == "") continue;
			Transform t = go.transform.FindChild(part);
			go = t != null ? t.gameObject : Child(go, part);
		}
		Type type = component == null ? null : TypeOf(component);
		if (type != null && !type.IsAbstract && go.GetComponent(type) == null && (!IsScript(type) || !Objects.ContainsKey(type) || Objects[type] == go))
			go.AddComponent(type);
		return go;
	}

	static bool IsScript(Type t) { return t.Namespace == null && !outside.Contains(t.Name); }

	static Type TypeOf(string name)
	{
		return game.GetType(name) ?? game.GetType("UnityEngine." + name);
	}

	static void Lay(GameObject go, string className)
	{
		foreach (string component in Scripts.OwnComponents(className)) At(go, "", component);
		foreach ((string path, string component) in Scripts.OwnChildren(className)) At(go, path, component);
	}

	static GameObject Prefab(string slot)
	{
		if (prefabs.TryGetValue(slot, out GameObject prefab)) return prefab;
		prefab = prefabs[slot] = new GameObject(slot);
		foreach ((string path, string component) in Scripts.CloneParts(slot)) At(prefab, path, component);
		foreach (Component c in prefab.GetComponentsIn()) if (IsScript(c.GetType())) Lay(c.gameObject, c.GetType().Name);
		Engine.MakeAsset(prefab);
		FillAll(prefab);
		return prefab;
	}

	static void FillAll(GameObject go)
	{
		foreach (Component c in go.GetComponentsIn()) Fill(c);
	}

	static IEnumerable<Component> GetComponentsIn(this GameObject go)
	{
		List<Component> list = new List<Component>();
		Collect(go.transform, list);
		return list;
	}

	static void Collect(Transform t, List<Component> list)
	{
		list.AddRange(t.gameObject.GetComponents(typeof(Component)));
		for (int i = 0; i < t.childCount; i++) Collect(t.GetChild(i), list);
	}

	// Unity never leaves a serialized field null: arrays, lists and strings come empty, references come from the scene.
	static void Fill(Component c)
	{
		for (Type t = c.GetType(); t != null && IsScript(t) && t != typeof(MonoBehaviour); t = t.BaseType)
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if ((!f.IsPublic && !f.IsDefined(typeof(SerializeField))) || f.IsInitOnly || f.GetValue(c) != null) continue;
				object value = Value(c.gameObject, f.Name, f.FieldType);
				if (value != null) f.SetValue(c, value);
			}
	}

	static object Value(GameObject owner, string name, Type type)
	{
		if (type == typeof(string)) return "";
		if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
		if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(type);
		if (type == typeof(GameObject)) return prefabSlots.Contains(name) ? Prefab(name) : At(owner, name, null);
		if (type == typeof(Material)) return new Material(Shader.Find("Unlit/Transparent Colored")) { name = name };
		if (type == typeof(AudioClip) || type == typeof(Texture) || type == typeof(Texture2D))
		{
			UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
			asset.name = name;
			return asset;
		}
		if (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract)
		{
			if (Objects.TryGetValue(type, out GameObject existing)) return existing.GetComponent(type);
			return At(owner, name, type.Name).GetComponent(type);
		}
		return null;
	}
}
