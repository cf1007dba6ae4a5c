// Stand-in for UnityEngine.Social (Game Center): one local player who signs in; its UI calls print a line.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Social
	{
		class LocalUser : ILocalUser
		{
			public bool authenticated { get; private set; }
			public void Authenticate(Action<bool> callback) { authenticated = true; callback(true); }
		}

		public static ILocalUser localUser { get; } = new LocalUser();
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { callback(true); }
		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Application.output.WriteLine("[game center] score " + score + " on " + board);
			callback(true);
		}
		public static void ShowAchievementsUI() { Application.output.WriteLine("[game center] achievements"); }
		public static void ShowLeaderboardUI() { Application.output.WriteLine("[game center] leaderboard"); }
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface IScore
	{
		string userID { get; set; }
		string formattedValue { get; }
	}
}

namespace UnityEngine.SocialPlatforms.Impl
{
	public class Score : IScore
	{
		public string userID { get; set; }
		public long value { get; set; }
		public string formattedValue { get { return value.ToString(); } }
	}
}
