// Stand-in for UnityEngine's runtime services: Time, Screen, Application, Debug, Input, PlayerPrefs, audio, camera, materials.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static float deltaTime { get { return 1f / 60f; } }
		public static float time { get; internal set; }
	}

	public static class Screen
	{
		public static int width { get { return 640; } }
		public static int height { get { return 960; } }
	}

	public static class Application
	{
		public static TextWriter output = Console.Out;
		public static bool quitRequested;
		public static void OpenURL(string url) { output.WriteLine("[open url] " + url); }
		public static void Quit() { quitRequested = true; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
	}

	public enum KeyCode { Escape = 27 }

	public static class Input
	{
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		// The host presses a key: down in one frame, up in the next.
		public static void Press(KeyCode key) { down.Add(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		internal static void EndFrame()
		{
			up.Clear();
			up.UnionWith(down);
			down.Clear();
		}
	}

	// Kept in a file in the data folder: GAME_DATA_DIR, or "GameData" in the current directory.
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string file;

		public static void Load(string dataDir)
		{
			Directory.CreateDirectory(dataDir);
			file = Path.Combine(dataDir, "PlayerPrefs.txt");
			values = new Dictionary<string, string>();
			if (File.Exists(file))
				foreach (string line in File.ReadAllLines(file))
				{
					int tab = line.IndexOf('\t');
					if (tab > 0) values[line.Substring(0, tab)] = Uri.UnescapeDataString(line.Substring(tab + 1));
				}
		}

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null) Load(Environment.GetEnvironmentVariable("GAME_DATA_DIR") ?? "GameData");
				return values;
			}
		}

		public static void SetInt(string key, int value) { Values[key] = value.ToString(); }
		public static int GetInt(string key, int defaultValue)
		{
			return Values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue;
		}
		public static void SetString(string key, string value) { Values[key] = value; }
		public static string GetString(string key, string defaultValue)
		{
			return Values.TryGetValue(key, out string v) ? v : defaultValue;
		}
		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in Values) lines.Add(pair.Key + "\t" + Uri.EscapeDataString(pair.Value));
			File.WriteAllLines(file, lines);
		}
	}

	public class AudioClip : Object { }

	public class AudioListener : Behaviour { }

	// Nothing is heard.
	public class AudioSource : Behaviour
	{
		public float volume = 1, pitch = 1;
		public bool loop;
		public AudioClip clip;
		public void Play() { }
		public void Stop() { }
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 1;
		public static Camera main { get { return (Camera)Object.FindObjectOfType(typeof(Camera)); } }
	}

	public class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }

	public class Material : Object
	{
		public Shader shader;
		public Texture mainTexture { get; set; }
		public Material(Shader shader) { this.shader = shader; }
	}

	public class ParticleEmitter : Component { }
}
