// Stand-in for the Facebook Unity SDK (FB, FBResult): one local player (FB_USER_ID / FB_USER_NAME), no friends; posts print a line.
using System;

public class FBResult
{
	public string Text { get; set; }
	public string Error { get; set; }
}

public class FB
{
	static bool loggedIn;
	static int posts;

	public static bool IsLoggedIn { get { return loggedIn; } }
	public static string UserId { get { return loggedIn ? Env("FB_USER_ID", "1000") : ""; } }

	static string Env(string name, string fallback)
	{
		string v = Environment.GetEnvironmentVariable(name);
		return string.IsNullOrEmpty(v) ? fallback : v;
	}

	static string Quote(string s) { return "\"" + (s ?? "").Replace("\\", "\\\\").Replace("\"", "\\\"") + "\""; }

	static void Answer(Action<FBResult> callback, string text)
	{
		if (callback != null) callback(new FBResult { Text = text, Error = null });
	}

	public static void Init(Action onInit)
	{
		if (onInit != null) onInit();
	}

	public static void Login(string scope, Action<FBResult> callback)
	{
		loggedIn = true;
		Answer(callback, "{\"is_logged_in\":true,\"user_id\":" + Quote(UserId) + "}");
	}

	public static void Logout()
	{
		loggedIn = false;
	}

	public static void AppRequest(string message, string[] to, string title, Action<FBResult> callback)
	{
		string list = to == null ? "" : string.Join(",", Array.ConvertAll(to, Quote));
		Console.WriteLine("[facebook] app request \"" + title + "\": " + message + (to == null ? "" : " to " + string.Join(",", to)));
		Answer(callback, "{\"request\":\"" + (++posts) + "\",\"to\":[" + list + "]}");
	}

	public static void Feed(string link, string linkName, string linkCaption, string linkDescription, Action<FBResult> callback)
	{
		Console.WriteLine("[facebook] feed post: " + linkName + " - " + linkCaption + " - " + linkDescription + " (" + link + ")");
		Answer(callback, "{\"id\":\"" + UserId + "_" + (++posts) + "\"}");
	}

	public static void API(string query, Action<FBResult> callback)
	{
		string path = query.Split('?')[0];
		if (path == "/me" || path == "me")
			Answer(callback, "{\"id\":" + Quote(Env("FB_USER_ID", "1000")) + ",\"name\":" + Quote(Env("FB_USER_NAME", "Player")) + "}");
		else
			Answer(callback, "{\"data\":[]}");
	}
}
