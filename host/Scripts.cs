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

	// The text of every file that declares the class.
	public static string Text(string className)
	{
		if (texts == null)
		{
			texts = new Dictionary<string, string>();
			Assembly host = typeof(Scripts).Assembly;
			foreach (string resource in host.GetManifestResourceNames())
			{
				if (!resource.StartsWith("src/")) continue;
				string text = new StreamReader(host.GetManifestResourceStream(resource)).ReadToEnd();
				foreach (Match m in Regex.Matches(text, @"\bclass\s+(\w+)"))
					texts[m.Groups[1].Value] = texts.TryGetValue(m.Groups[1].Value, out string t) ? t + text : text;
			}
		}
		return texts.TryGetValue(className, out string s) ? s : "";
	}

	const string Path = @"((?:\.FindChild\(""[^""]+""\))+)\)?(?:\.(?:gameObject\.)?GetComponent\(typeof\((\w+)\)\))?";

	const string Self = "transform|gameObject|base|this";

	// (path, component or null) for each child that the class finds below its own object, also through the fields and
	// locals that hold its children (a GameObject field that nothing assigns is a child of that name).
	public static IEnumerable<(string, string)> OwnChildren(string className)
	{
		string text = Text(className);
		Dictionary<string, string> alias = new Dictionary<string, string>();
		for (int pass = 0; pass < 4; pass++)
		{
			foreach (Match m in Regex.Matches(text, @"(?:this\.)?(\w+)\s*=\s*(?:\(\w+\))?\s*\(?(?:(?:this|base)\.)?(?:(\w+)\.)?transform" + Path))
				if (m.Groups[1].Value != m.Groups[2].Value && Resolve(m.Groups[2].Value, alias, text) is string at)
					alias[m.Groups[1].Value] = Join(at, Parts(m.Groups[3].Value));
			foreach (Match m in Regex.Matches(text, @"(?:this\.)?(\w+)\s*=\s*(?:\(\w+\))?\s*(?:(?:this|base|gameObject|transform)\.)?GetComponent\(typeof"))
				alias[m.Groups[1].Value] = "";
		}
		foreach (Match m in Regex.Matches(text, @"(?<![\w\.])(?:(?:this|base)\.)?(?:(\w+)\.)?transform" + Path))
			if (Resolve(m.Groups[1].Value, alias, text) is string at)
				yield return (Join(at, Parts(m.Groups[2].Value)), m.Groups[3].Success ? m.Groups[3].Value : null);
	}

	// Where a receiver stands below the object: itself, a child held in a field or local, or null for another object.
	static string Resolve(string receiver, Dictionary<string, string> alias, string text)
	{
		if (receiver == "" || Regex.IsMatch(receiver, "^(" + Self + ")$")) return "";
		if (alias.TryGetValue(receiver, out string path)) return path;
		if (Regex.IsMatch(text, @"\bpublic\s+(?:GameObject|Transform|UI\w+)\s+" + receiver + @"\s*[;=]")) return receiver;
		return null;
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

	// The components that the class reads off its own object.
	public static IEnumerable<string> OwnComponents(string className)
	{
		foreach (Match m in Regex.Matches(Text(className), @"(?<![\w\.\)""])(?:this\.|base\.|gameObject\.|transform\.)?GetComponent\(typeof\((\w+)\)\)"))
			yield return m.Groups[1].Value;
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
