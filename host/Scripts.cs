// Reads the game's scripts (embedded in the host) for what a Unity scene would have held: the children that each script
// finds on its own object by name, the components it reads off its own object, and what it reads off its prefabs' clones.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;

public static class Scripts
{
	static Dictionary<string, string> texts;

	// The class's text in every file that declares it.
	public static string Text(string className)
	{
		if (texts == null)
		{
			texts = new Dictionary<string, string>();
			Assembly host = typeof(Scripts).Assembly;
			foreach (string resource in host.GetManifestResourceNames())
			{
				if (!resource.StartsWith("src/")) continue;
				string text;
				using (StreamReader reader = new StreamReader(host.GetManifestResourceStream(resource))) text = reader.ReadToEnd();
				// each class its own part of the file, up to the next class
				MatchCollection classes = Regex.Matches(text, @"\bclass\s+(\w+)");
				for (int i = 0; i < classes.Count; i++)
				{
					Match m = classes[i];
					string own = text.Substring(m.Index, (i + 1 < classes.Count ? classes[i + 1].Index : text.Length) - m.Index);
					texts[m.Groups[1].Value] = texts.TryGetValue(m.Groups[1].Value, out string t) ? t + own : own;
				}
			}
		}
		return texts.TryGetValue(className, out string s) ? s : "";
	}

	const string Path = @"((?:\.FindChild\s*\(\s*""[^""]+""\s*\))+)\)?(?:\.(?:gameObject\.)?GetComponent\s*\(\s*typeof\((\w+)\)\s*\))?";

	const string Self = "transform|gameObject|base|this";

	// (path, component or null) for each child that the class finds below its own object (or beside it: "../name"), and
	// ("", component) for each component that it reads off itself, also through the fields and locals that hold its
	// children (a GameObject field that nothing assigns is a child of that name).
	static readonly Dictionary<string, List<(string, string)>> ownParts = new Dictionary<string, List<(string, string)>>();

	public static List<(string, string)> OwnParts(string className)
	{
		if (!ownParts.TryGetValue(className, out List<(string, string)> parts))
			ownParts[className] = parts = new List<(string, string)>(ReadOwnParts(className));
		return parts;
	}

	static IEnumerable<(string, string)> ReadOwnParts(string className)
	{
		string text = Text(className);
		// each field or local that holds a part of the object: where it was set, and to which part
		Dictionary<string, SortedList<int, string>> alias = new Dictionary<string, SortedList<int, string>>();
		const string receiver = @"(?:(?:this|base)\.)?(?:(\w+)\.)?transform(\.parent)?";
		for (int pass = 0; pass < 4; pass++)
		{
			foreach (Match m in Regex.Matches(text, @"(?:this\.)?(\w+)\s*=\s*(?:\(\w+\))?\s*\(?" + receiver + Path))
				if (m.Groups[1].Value != m.Groups[2].Value && Resolve(m.Groups[2].Value, m.Groups[3].Success, m.Index, alias, text) is string at)
					Alias(alias, m.Groups[1].Value, m.Index, Join(at, Parts(m.Groups[4].Value)));
			foreach (Match m in Regex.Matches(text, @"(?:this\.)?(\w+)\s*=\s*(?:\(\w+\))?\s*(?:(?:this|base|gameObject|transform)\.)?GetComponent\s*\(\s*typeof"))
				Alias(alias, m.Groups[1].Value, m.Index, "");
		}
		foreach (Match m in Regex.Matches(text, @"(?<![\w\.])" + receiver + Path))
			if (Resolve(m.Groups[1].Value, m.Groups[2].Success, m.Index, alias, text) is string at)
				yield return (Join(at, Parts(m.Groups[3].Value)), m.Groups[4].Success ? m.Groups[4].Value : null);
		foreach (Match m in Regex.Matches(text, @"(?<![\w\.])(?:(?:this|base)\.)?(?:(\w+)\.)?(?:transform(\.parent)?\.|gameObject\.)?GetComponent\s*\(\s*typeof\((\w+)\)\s*\)"))
			if (Resolve(m.Groups[1].Value, m.Groups[2].Success, m.Index, alias, text) is string at)
				yield return (at, m.Groups[3].Value);
	}

	static void Alias(Dictionary<string, SortedList<int, string>> alias, string name, int at, string path)
	{
		if (!alias.TryGetValue(name, out SortedList<int, string> list)) alias[name] = list = new SortedList<int, string>();
		list[at] = path;
	}

	// Where a receiver stands from the object at a place in the text: itself, a child held in a field or local (as last
	// set before that place), or null for another object.
	static string Resolve(string receiver, bool parent, int at, Dictionary<string, SortedList<int, string>> alias, string text)
	{
		string path = null;
		int local = receiver == "gameObject" ? text.LastIndexOf("GameObject gameObject =", at) : -1;
		if (local >= 0 && local > at - 400) path = null;
		else if (receiver == "" || Regex.IsMatch(receiver, "^(" + Self + ")$")) path = "";
		else if (alias.TryGetValue(receiver, out SortedList<int, string> list))
		{
			path = list.Values[list.Count - 1];
			foreach (KeyValuePair<int, string> set in list) if (set.Key < at) path = set.Value;
		}
		else if (Regex.IsMatch(text, @"\bpublic\s+(?:GameObject|Transform|UI\w+)\s+(?:\w+\s*,\s*)*" + receiver + @"\s*[;=,]")) path = receiver;
		return path != null && parent ? Join(path, "..") : path;
	}

	static string Join(string a, string b) { return a == "" ? b : a + "/" + b; }

	static string Parts(string chain)
	{
		List<string> parts = new List<string>();
		foreach (Match p in Regex.Matches(chain, @"""([^""]+)""")) parts.Add(p.Groups[1].Value);
		return string.Join("/", parts);
	}

	static IEnumerable<(string, string)> Children(string text, string receiver)
	{
		foreach (Match m in Regex.Matches(text, receiver + Path))
			yield return (Parts(m.Groups[1].Value), m.Groups[2].Success ? m.Groups[2].Value : null);
	}

	static HashSet<string> slots;

	// The names of the fields that some script instantiates: prefabs.
	public static HashSet<string> PrefabSlots()
	{
		if (slots != null) return slots;
		slots = new HashSet<string>();
		Text("");
		foreach (string text in texts.Values)
			foreach (Match m in Regex.Matches(text, @"Instantiate\(\s*(?:[\w\.\(\)]*\.)?(\w+)\s*\)"))
				slots.Add(m.Groups[1].Value);
		return slots;
	}

	static Dictionary<string, List<(string, string)>> cloneParts;

	// What the scripts read off the clones of a prefab slot: components on the clone and children with theirs.
	public static List<(string, string)> CloneParts(string slot)
	{
		if (cloneParts == null)
		{
			cloneParts = new Dictionary<string, List<(string, string)>>();
			Text("");
			foreach (string text in new HashSet<string>(texts.Values))
				foreach (Match m in Regex.Matches(text, @"(\w+)\s*=\s*\(?(?:\(GameObject\)\s*)?(?:UnityEngine\.Object\.)?Instantiate\(\s*(?:[\w\.\(\)]*\.)?(\w+)\s*\)"))
				{
					if (!cloneParts.TryGetValue(m.Groups[2].Value, out List<(string, string)> parts))
						cloneParts[m.Groups[2].Value] = parts = new List<(string, string)>();
					parts.AddRange(ReadCloneParts(text, m));
				}
		}
		return cloneParts.TryGetValue(slot, out List<(string, string)> found) ? found : new List<(string, string)>();
	}

	static IEnumerable<(string, string)> ReadCloneParts(string text, Match m)
	{
		string var = Regex.Escape(m.Groups[1].Value);
		int end = text.IndexOf("Instantiate(", m.Index + m.Length);
		string scope = text.Substring(m.Index, Math.Min(end < 0 ? text.Length - m.Index : end - m.Index, 3000));
		foreach (Match c in Regex.Matches(scope, @"\b" + var + @"\.(?:transform\.)?GetComponent\(typeof\((\w+)\)\)"))
			yield return ("", c.Groups[1].Value);
		foreach ((string, string) child in Children(scope, @"\b" + var + @"\.transform"))
			yield return child;
	}
}
