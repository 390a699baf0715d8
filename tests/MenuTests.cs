/*
 * Drives the main menu in scene 0 and level selection in scene 1 with taps and Escape. It checks
 * the output for button and texture lines, "sound buttonClick", OpenURL, LoadLevel and Quit, and
 * checks the MusicOn and SoundOn prefs. The settings panel, the help panel and the quit dialog are
 * each checked to block the buttons behind them.
 */
using UnityEngine;
using Xunit;

// The main menu (Menu) and level selection (levelScelection), in scenes 0 and 1.
public class MenuTests
{
	/// <summary>
	/// Named Play_ because a member called Play would hide the Play class inside MenuTests.
	/// </summary>
	const string Play_ = "tap 0.39 0.36", Settings = "tap 0.39 0.5", MoreGames = "tap 0.39 0.65", Share = "tap 0.39 0.8",
		Help = "tap 0.73 0.34", Music = "tap 0.36 0.575", Sound = "tap 0.36 0.375", Close = "tap 0.815 0.155",
		Rate = "tap 0.365 0.45", QuitButton = "tap 0.365 0.65", Achievements = "tap 0.16 0.075";

	[Fact]
	public void MainMenuButtonsHelpLinksAndQuitDialog()
	{
		string output = Play.Start(0, "wait 0.1", Help);
		// Help covers the whole screen; any tap closes it, but the back texture returns only on
		// the next frame.
		Assert.Contains("texture helpText 0.000 0.000 1.000 1.000", Play.Go("wait 0.02", "show"));
		Assert.Contains("sound buttonClick", output);
		Assert.DoesNotContain("texture back", Play.Go("tap 0.5 0.5", "show"));
		Assert.Contains("texture back", Play.Go("wait 0.02", "show"));
		Assert.Contains("OpenURL https://www.facebook.com/sharer", Play.Go(Share));
		Assert.Contains("OpenURL https://play.google.com/store/apps/developer", Play.Go(MoreGames));
		// Escape opens the quit dialog; Rate there opens a store page, and a second Escape closes
		// the dialog.
		Assert.Contains("texture texQuit", Play.Go("key Escape", "show"));
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=", Play.Go(Rate));
		Assert.DoesNotContain("texture texQuit", Play.Go("key Escape", "show"));
		output = Play.Go(Play_, "wait 0.02");
		// The click sound is printed before the level loads.
		Assert.Contains("sound buttonClick\nLoadLevel 1", output);
		Assert.Equal(1, Application.loadedLevel);
		// Quit ends the app: no frame runs after it.
		output = Play.Start(0, "wait 0.1", "key Escape", QuitButton, "key Escape", Play_, "wait 0.02");
		Assert.Contains("Quit", output);
		Assert.DoesNotContain("LoadLevel", output);
	}

	[Fact]
	public void SettingsSwitchesAreSavedAppliedAndSurviveARestart()
	{
		Play.Start(0, "wait 0.1", Settings);
		Assert.Contains("button mySkin[0] musicOnText", Play.Go("show"));
		// Music toggles MusicOn and switches AudioListener.volume between 0 and 1.
		Play.Go(Music, "wait 0.02");
		Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
		Assert.Equal(0, AudioListener.volume);
		Play.Go(Music, "wait 0.02");
		Assert.Equal(1, AudioListener.volume);
		Play.Go(Sound);
		Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
		// With SoundOn off, Close plays no click.
		Assert.DoesNotContain("sound buttonClick", Play.Go(Close));
		Assert.Contains("texture back", Play.Go("wait 0.02", "show"));

		Play.Go(Settings, Music, "wait 0.02");
		// Restart keeps the prefs file, so the saved False values are read back and the volume
		// starts at 0.
		Play.Restart(0, "wait 0.02");
		Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
		Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
		Assert.Equal(0, AudioListener.volume);
	}

	[Fact]
	public void APanelInFrontBlocksTheButtonsBehindIt()
	{
		// While settings is open, taps on the buttons behind it do nothing.
		string output = Play.Start(0, "wait 0.1", Settings, Play_, Share, Achievements);
		Assert.DoesNotContain("LoadLevel", output);
		Assert.DoesNotContain("OpenURL", output);
		Assert.DoesNotContain("achievements UI", output);
		// The quit dialog blocks them too; the help panel takes the first Achievements tap as its
		// closing tap, so only the second opens the UI.
		output = Play.Go(Close, "key Escape", Play_, Achievements);
		Assert.DoesNotContain("LoadLevel", output);
		Assert.DoesNotContain("achievements UI", output);
		output = Play.Go("key Escape", Help, Achievements, "wait 0.02");
		Assert.DoesNotContain("achievements UI", output);
		Assert.Contains("achievements UI", Play.Go(Achievements));
	}

	[Fact]
	public void LevelSelectionPagesLocksAndLevelOne()
	{
		const string Next = "tap 0.918 0.915", Back = "tap 0.085 0.915", Page = "tap 0.5 0.83";
		string page = Play.Start(1, "wait 0.1", "show");
		Assert.Contains("button skins[9]", page);
		Assert.Contains("button skins[10]", page);
		Assert.Contains("texture LevelLocked", Play.Go(Next, "wait 0.02", "show"));
		Assert.Contains("skins[10]", Play.Go("show"));
		Play.Go("pref level1cleared true", "wait 0.02");
		Assert.Contains("skins[9]", Play.Go("show"));
		Assert.Contains("texture LevelLocked", Play.Go(Next, "wait 0.02", "show"));
		// The counter caps at 3: it stood at 2 after two Nexts, and three more leave it at 3;
		// three Backs bring it to 0.
		Play.Go(Next, Next, Next);
		Assert.Equal(3, Play.Find<levelScelection>("Main Camera").counter);
		Play.Go(Back, Back, Back);
		Assert.Equal(0, Play.Find<levelScelection>("Main Camera").counter);
		// The page tap on page 0 loads level 2.
		Assert.Contains("LoadLevel 2", Play.Go(Page, "wait 0.02"));
		Assert.Equal(2, Application.loadedLevel);
		// Back from page 0 returns to the main menu.
		Assert.Contains("LoadLevel 0", Play.Start(1, "wait 0.1", Back, "wait 0.02"));
	}
}
