// Stand-in for the games sign-in service's plug-in (GooglePlayGames). Not the service: there is no account
// server here, so sign-in succeeds; each request prints what was asked, once the player is signed in.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public sealed class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		internal static PlayGamesPlatform instance;
		bool signedIn;

		public static bool DebugLogEnabled;
		public static PlayGamesPlatform Instance { get { return instance ?? (instance = new PlayGamesPlatform()); } }

		public static PlayGamesPlatform Activate()
		{
			Social.Active = Instance;
			return Instance;
		}

		public ILocalUser localUser { get { return this; } }
		public bool authenticated { get { return signedIn; } }

		public void Authenticate(Action<bool> callback)
		{
			Console.WriteLine("Play Games sign-in");
			signedIn = true;
			callback(true);
		}

		// Reports need a signed-in player; without one they fail and print nothing.
		bool Send(string what, Action<bool> callback)
		{
			if (signedIn)
				Console.WriteLine("Play Games " + what);
			callback(signedIn);
			return signedIn;
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback) { Send("achievement " + achievementID + " " + progress, callback); }
		public void ReportScore(long score, string board, Action<bool> callback) { Send("score " + score + " " + board, callback); }
		public void ShowAchievementsUI() { Send("achievements UI", ok => { }); }
		public void ShowLeaderboardUI() { Send("leaderboard UI", ok => { }); }
		public void ShowLeaderboardUI(string leaderboardId) { Send("leaderboard UI " + leaderboardId, ok => { }); }
	}
}
