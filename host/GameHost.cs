// The host: does Unity's part. It builds the scene, runs frames, and plays the player's commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine;

public class GameHost
{
	readonly TextWriter output;
	readonly string dataDir;
	public bool Ended { get; private set; }

	public GameHost(TextWriter output, string dataDir = null)
	{
		this.output = output;
		this.dataDir = dataDir ?? Environment.GetEnvironmentVariable("GAME_DATA_DIR") ?? "GameData";
	}

	public void Start()
	{
		// as a fresh process: the last game's scene is unloaded (OnDisable) and the game's singletons are gone
		if (Scene.Root != null) Scene.Root.SetActive(false);
		Engine.Reset();
		foreach (Type t in typeof(UIWidget).Assembly.GetTypes())
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (f.FieldType == t && !f.IsInitOnly && Scripts.Text(t.Name) != "") f.SetValue(null, null);
		Application.output = output;
		Console.SetOut(output);
		Application.quitRequested = false;
		PlayerPrefs.Load(dataDir);
		string seed = Environment.GetEnvironmentVariable("GAME_SEED");
		if (seed != null) UnityEngine.Random.seed = int.Parse(seed);
		Engine.Loading = true;
		Scene.Build();
		Engine.EndLoad();
		Frame();
	}

	public void Stop() { PlayerPrefs.Save(); }

	public void Frame()
	{
		Engine.Frame();
		if (Application.quitRequested) Ended = true;
	}

	public void Wait(float seconds)
	{
		for (int i = (int)Math.Round(seconds * 60); i > 0 && !Ended; i--) Frame();
	}

	public void Run(string line)
	{
		string[] words = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#")) return;
		string rest = words.Length > 1 ? words[1] : null;
		switch (words[0])
		{
			case "click":
				GameObject target = rest == null ? null : FindActive(rest);
				if (target == null) { output.WriteLine("no active object " + rest); return; }
				Click(target);
				break;
			case "drag":
			case "tap":
				string bad = Array.Find(words[1..], w => !int.TryParse(w, out int n));
				if (bad != null) { output.WriteLine("not a number " + bad); return; }
				if (!Board.Touch(words[0] == "tap", Array.ConvertAll(words[1..], int.Parse), output)) return;
				break;
			case "key":
				if (rest != "escape") { output.WriteLine("unknown key " + rest); return; }
				Input.Press(KeyCode.Escape);
				Frame();
				break;
			case "wait":
				if (!float.TryParse(rest ?? "1", NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out float seconds)) { output.WriteLine("not a number " + rest); return; }
				Wait(seconds);
				return;
			case "show":
				Show(rest);
				return;
			case "board":
				Board.Print(output);
				return;
			case "quit":
				Ended = true;
				return;
			default:
				output.WriteLine("unknown command " + words[0]);
				return;
		}
		Frame();
	}

	public static void Click(GameObject target)
	{
		target.SendMessage("OnPress", true);
		target.SendMessage("OnPress", false);
		target.SendMessage("OnClick");
	}

	// NAME or NAME#k: the k-th active object of that name (from 1).
	public static GameObject FindActive(string name)
	{
		int k = 1, hash = name.LastIndexOf('#');
		if (hash > 0 && int.TryParse(name.Substring(hash + 1), out int nth)) { k = nth; name = name.Substring(0, hash); }
		foreach (GameObject go in Engine.Objects)
			if (go.name == name && go.activeInHierarchy && --k == 0) return go;
		return null;
	}

	public static string PathOf(Transform t)
	{
		return t.parent == null ? t.gameObject.name : PathOf(t.parent) + "/" + t.gameObject.name;
	}

	// Stands in for the screen: the active, visible labels and sprites (under NAME), with their text or sprite name.
	public void Show(string name)
	{
		GameObject under = name == null ? null : FindActive(name);
		if (name != null && under == null) { output.WriteLine("no active object " + name); return; }
		StringBuilder text = new StringBuilder();
		foreach (GameObject go in Engine.Objects)
		{
			if (!go.activeInHierarchy || !OnScreen(go.transform) || (under != null && !Below(go.transform, under.transform))) continue;
			UILabel label = go.GetComponent(typeof(UILabel)) as UILabel;
			UISprite sprite = go.GetComponent(typeof(UISprite)) as UISprite;
			if ((label != null ? label.alpha : sprite != null ? sprite.alpha : 0) <= 0) continue;
			if (label != null) text.AppendLine(PathOf(go.transform) + ": \"" + label.text + "\"");
			else if (sprite != null && !string.IsNullOrEmpty(sprite.spriteName)) text.AppendLine(PathOf(go.transform) + ": [" + sprite.spriteName + "]");
		}
		output.Write(text.ToString());
	}

	// On the screen (640 x 960 around the UI root's centre), not slid away.
	static bool OnScreen(Transform t)
	{
		Vector3 p = t.position - Scene.Root.transform.position;
		return Math.Abs(p.x) < 640 && Math.Abs(p.y) < 960;
	}

	static bool Below(Transform t, Transform root)
	{
		for (; t != null; t = t.parent) if (t == root) return true;
		return false;
	}
}
