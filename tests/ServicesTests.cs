/*
 * Checks the ad, sign-in, achievement, leaderboard and analytics code through the lines it writes
 * to the Play output. Each test starts a scene and then sets PlayerPrefs keys with pref commands
 * that the game reacts to. PlayerPrefs also carries state across Play.Restart, which is how
 * one-time sends are checked. Count matches whole lines exactly, while plain Regex.Matches counts
 * substrings anywhere.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// Ads (AdController), sign-in with achievements and leaderboards (LeaderboardAchievement,
// leader1) and analytics (LevelReporter), on the services' stand-ins.
public class ServicesTests
{
	/// <summary>
	/// Multiline ^ and $ anchor at each line and Escape keeps the text literal, so a search for
	/// "score 5 X" does not count a line "score 50 X".
	/// </summary>
	static int Count(string output, string line) { return Regex.Matches(output, "^" + Regex.Escape(line) + "$", RegexOptions.Multiline).Count; }

	[Fact]
	public void AdsAnswerTheFlagsScenesSet()
	{
		string output = Play.Start(0, "wait 0.1");
		Assert.Contains("Heyzap start\nHeyzap banner bottom", output);
		// The Pause flag yields one interstitial and is reset to 0, as the next assertion checks.
		Assert.Contains("Heyzap interstitial default", Play.Go("pref Pause 1", "wait 0.02"));
		Assert.Equal(0, PlayerPrefs.GetInt("Pause"));
		Assert.Contains("Heyzap interstitial default", Play.Go("pref GameOver 1", "wait 0.02"));
		Assert.Equal(0, PlayerPrefs.GetInt("GameOver"));
		Assert.Equal(1, PlayerPrefs.GetInt("lead"));
		// Consecutive level clears alternate: the first shows a video and no interstitial, the
		// second an interstitial and no video.
		output = Play.Go("pref LevelClear 1", "wait 0.02");
		Assert.Contains("Heyzap video default", output);
		Assert.DoesNotContain("interstitial", output);
		output = Play.Go("pref LevelClear 1", "wait 0.02");
		Assert.Contains("Heyzap interstitial default", output);
		Assert.DoesNotContain("video", output);
		Assert.Equal(0, PlayerPrefs.GetInt("LevelClear"));
	}

	[Fact]
	public void SignInAchievementsAndLeaderboards()
	{
		string output = Play.Start(0, "pref Level4 2", "pref HeadShots 50", "wait 0.5");
		Assert.Equal(1, Count(output, "Play Games sign-in"));
		Assert.Equal(1, Count(output, "Play Games achievement level4 100"));
		Assert.Equal(1, Count(output, "Play Games achievement headshots50AID 100"));
		Assert.Equal(1, Count(output, "Play Games score 50 HeadShotsLID"));
		// Six score lines in all are posted on the first sign-in.
		Assert.Equal(6, Regex.Matches(output, "Play Games score").Count);
		Assert.Contains("Play Games achievements UI", Play.Go("tap 0.16 0.075"));
		output = Play.Go("tap 0.41 0.075");
		Assert.Contains("Play Games leaderboard UI\nPlay Games leaderboard UI YOUR_LEADERBOARD_ID", output);
		// With lead set to 1, the new MostKills value is posted to that leaderboard.
		Assert.Contains("Play Games score 7 YOUR_LEADERBOARD_ID", Play.Go("pref MostKills 7", "pref lead 1", "wait 0.02"));

		// A later start signs in only by the button, then posts the scores once more: the first start's end
		// wrote "OnceOnly" and the achievements' flags.
		Play.Go("pref lead 0");
		output = Play.Restart(0, "wait 0.5");
		Assert.DoesNotContain("Play Games", output);
		output = Play.Go("tap 0.0475 0.051", "wait 0.5");
		Assert.Equal(1, Count(output, "Play Games sign-in"));
		Assert.Equal(6, Regex.Matches(output, "Play Games score").Count);
		// The achievement flags saved during the first start keep level4 from being sent again.
		Assert.DoesNotContain("achievement level4", output);
	}

	[Fact]
	public void EachUnlockIsSentOnce()
	{
		string output = Play.Start(0, "pref Level4 2", "pref TotalKills 2", "wait 0.2");
		Assert.Equal(1, Count(output, "Play Games achievement level4 100"));
		Assert.DoesNotContain("kills10AID", output);
		// Level 7 passes the watermark, so Level 5 cleared after it is not sent.
		output = Play.Go("pref Level7 2", "wait 0.2", "pref Level5 2", "pref HeadShots 120", "wait 0.2");
		Assert.Equal(1, Count(output, "Play Games achievement level7 100"));
		Assert.DoesNotContain("achievement level5", output);
		Assert.DoesNotContain("achievement level4", output);
		Assert.DoesNotContain("achievement kills10AID", output);
		Assert.Equal(1, Count(output, "Play Games achievement headshots50AID 100"));
		Assert.Equal(1, Count(output, "Play Games achievement headshots100AID 100"));
		// After clearing level 7 the stored level watermark is 3, and the 100-headshot flag is
		// saved as "done".
		Assert.Equal(3, PlayerPrefs.GetInt("LevelAchievements"));
		Assert.Equal("done", PlayerPrefs.GetString("headshot100"));
		// Help in front: nothing more is reported until it closes.
		Assert.DoesNotContain("achievement", Play.Go("tap 0.73 0.34", "pref Gold 100", "wait 0.2"));
		// Once help closes, the gold achievement that was held back is sent exactly once.
		Assert.Equal(1, Count(Play.Go("tap 0.5 0.5", "wait 0.2"), "Play Games achievement gold100barsAID 100"));
		// The ten-kill achievement comes at ten kills.
		Assert.Contains("Play Games achievement kills10AID 100", Play.Go("pref TotalKills 10", "wait 0.02"));
	}

	[Fact]
	public void MostKillsIsPostedAfterAGameOver()
	{
		Play.Start(2, "pref TotalKills 4", "wait 0.2");
		// Setting the maximum health to 0 makes the next step end in a game over.
		GameManager.MAX_HEALTH = 0;
		string output = Play.Go("wait 0.1");
		Assert.Equal(1, Count(output, "Play Games score 4 YOUR_LEADERBOARD_ID"));
		Assert.Contains("Heyzap interstitial default", output);
	}

	[Fact]
	public void EachSceneLogsItsScreen()
	{
		string[] screens = { "Main Menu", "Level Selection", "Level 1", "Level 2" };
		for (int scene = 0; scene < 4; scene++)
		{
			string output = Play.Start(scene, "wait 0.02");
			Assert.Contains("Analytics screen " + screens[scene], output);
			// Only scene 0 logs an analytics session; every scene logs its own screen name.
			Assert.Equal(scene == 0, output.Contains("Analytics session"));
		}
	}
}
