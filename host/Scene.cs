// The scene that Unity would have loaded: one object for each script, under the UI root, with the children and components
// that the script reads off its own object; each prefab a blank object carrying what the scripts read off its clones;
// every empty inspector field filled.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

public static partial class Scene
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

	// The screens: a root object for each, shown by UIManager.ShowView(id); ids 1 and 13 are both the map.
	static readonly (string root, int[] ids)[] views = {
		("MapView", new[] { 1, 13 }), ("BoardView", new[] { 2 }), ("AboutView", new[] { 3 }), ("BoostView", new[] { 4 }),
		("ShopView", new[] { 5 }), ("GlobalScoresView", new[] { 9 }), ("MoreAppsView", new[] { 10 }), ("GameOverScoresView", new[] { 11 }) };

	// Where a script's object sits below the UI root, when not right below it.
	static readonly Dictionary<string, string> places = new Dictionary<string, string>();

	// Unity's script execution order: these start before the others (others read them in their Start).
	static readonly string[] executionOrder = { "LangManager", "ParseConnection" };

	// Scripts that only live on prefabs, or that the scene holds in another shape (built by an area below).
	// The buttons of another game's panels left in src (the new-high-score, next-stage, game-over replay and legacy pause
	// panels), which nothing in this game shows, are left out too.
	static readonly HashSet<string> notStandalone = new HashSet<string> { "FishScript",
		"ContinueGoButton", "GameOverReplayButton", "NewHighScoreOKButton", "PauseBackButton1",
		// so are its widgets (the chapter panel, clock, tips, high score, and GameView's labels and score counter), and a
		// piece's power and line effects and the coin bullet's score (beside CubeBuletScript): pieces that nothing here makes
		"ChapterIcon", "ChapterLabel", "GameClock", "GameMessage", "HighScoreLabel", "HighScoreValueLabel", "NumberLabel",
		"GameViewComboLabel", "GameViewNextStageLabel", "GameViewNextTargetLabel", "GameViewScoreLabel", "GameViewStageLabel",
		"GameViewTargetLabel", "GameViewTargetScoreLabel", "KingCubePowerDisplaySpriteScript", "CubeLineAnimScript", "ScoreBulet" };

	// Each area of the game adds its places and hand-made objects.
	static partial void PlaceMap(Dictionary<string, string> places, HashSet<string> notStandalone);
	static partial void BuildMap();
	static partial void PlaceBoard(Dictionary<string, string> places, HashSet<string> notStandalone);
	static partial void BuildBoard();
	static partial void PlaceShops(Dictionary<string, string> places, HashSet<string> notStandalone);
	static partial void BuildShops();
	static partial void PlaceBonus(Dictionary<string, string> places, HashSet<string> notStandalone);
	static partial void BuildBonus();
	static partial void PlaceSocial(Dictionary<string, string> places, HashSet<string> notStandalone);
	static partial void BuildSocial();

	public static void Build()
	{
		prefabs = new Dictionary<string, GameObject>();
		prefabSlots = Scripts.PrefabSlots();
		Objects.Clear();
		PlaceMap(places, notStandalone);
		PlaceBoard(places, notStandalone);
		PlaceShops(places, notStandalone);
		PlaceBonus(places, notStandalone);
		PlaceSocial(places, notStandalone);
		HashSet<string> onClones = new HashSet<string>(prefabSlots.SelectMany(Scripts.CloneParts).Select(p => p.Item2).Where(c => c != null));
		Root = new GameObject("UI Root");
		(Root.AddComponent(typeof(UIRoot)) as UIRoot).manualHeight = 960;
		Child(Root, "Camera").AddComponent(typeof(Camera));
		foreach ((string root, int[] ids) in views) Child(Root, root);
		foreach (Type type in ScriptTypes().OrderBy(t => Array.IndexOf(executionOrder, t.Name) < 0))
		{
			// an effect that destroys itself is a prefab's
			if (onClones.Contains(type.Name) || notStandalone.Contains(type.Name) || Regex.IsMatch(Scripts.Text(type.Name), @"Destroy\s*\(\s*(?:this\.|base\.)?gameObject\s*\)")) continue;
			GameObject go = type.Name == "MyUIRoot" ? Root : At(Root, places.TryGetValue(type.Name, out string place) ? place + "/" + type.Name : type.Name, null);
			go.AddComponent(type);
			Objects[type] = go;
		}
		foreach (KeyValuePair<Type, GameObject> pair in Objects.ToArray()) Lay(pair.Value, pair.Key.Name);
		BuildMap();
		BuildBoard();
		BuildShops();
		BuildBonus();
		BuildSocial();
		foreach (GameObject go in Engine.Objects.ToArray()) FillAll(go);
		UIManager manager = Get<UIManager>();
		manager.viewRoots = new GameObject[14];
		foreach ((string root, int[] ids) in views)
			foreach (int id in ids) manager.viewRoots[id] = Root.transform.FindChild(root).gameObject;
		manager.uiCamera = Root.transform.FindChild("Camera").GetComponent(typeof(Camera)) as Camera;
	}

	public static T Get<T>() where T : Component { return Objects[typeof(T)].GetComponent(typeof(T)) as T; }

	// An object carrying a script, with the children and components that the script reads off it.
	public static GameObject Item(GameObject parent, string name, Type script)
	{
		GameObject go = Child(parent, name);
		go.AddComponent(script);
		Lay(go, script.Name);
		return go;
	}

	public static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		go.transform.localPosition = Vector3.zero;
		return go;
	}

	// Makes (or finds) the object at a path below go, carrying the component if one is named.
	public static GameObject At(GameObject go, string path, string component)
	{
		foreach (string part in path.Split('/'))
		{
			if (part == "") continue;
			Transform t = part == ".." ? go.transform.parent : go.transform.FindChild(part);
			go = t != null ? t.gameObject : Child(go, part);
		}
		Type type = component == null ? null : TypeOf(component);
		if (type != null && !type.IsAbstract && go.GetComponent(type) == null && (!IsScript(type) || type.GetMethod("GetInstance") == null || !Objects.ContainsKey(type)))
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
		foreach ((string path, string component) in Scripts.OwnParts(className)) At(go, path, component);
	}

	// A prefab's hand-made parts, each carrying its script: out of the scene as the prefab is, with their fields filled.
	static GameObject Popup(GameObject prefab, params string[] scripts)
	{
		foreach (string script in scripts) Item(prefab, script, TypeOf(script));
		FillAll(prefab);
		Engine.MakeAsset(prefab);
		return prefab;
	}

	public static GameObject Prefab(string slot)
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
