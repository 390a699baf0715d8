/*
 * Drives the first level in scene 2 with screen taps, held fire and keys, then reads the output
 * Play returns: "sound" lines, "label" and "texture" lines from "show", and LoadLevel lines. It
 * also checks PlayerPrefs, GameManager statics and components. Weapons, reload, scope and rockets
 * are checked by counting FireSound lines and by which objects exist. Pause, death and the enemy
 * rocket are checked by health, AudioListener volume and which scripts are enabled. Each test
 * begins with Play.Start, so prefs and statics start empty.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The HUD and shooting, pause, death and the enemy rocket (GameManager, with Enemy_Instantiate2 and
// RocketSoldierAI) in scene 2, Level 1.
public class GameplayTests
{
	/// <summary>
	/// Screen taps named by what the tests see them do; Fire's point is also the one Hold presses.
	/// </summary>
	const string Switch = "tap 0.93 0.42", Fire = "tap 0.93 0.8", Scope = "tap 0.954 0.614", Pause = "tap 0.04 0.06";

	/// <summary>
	/// Invariant culture keeps a dot as the decimal mark whatever the machine's locale, so
	/// Hold(3.8f) gives "hold 0.93 0.8 3.8".
	/// </summary>
	static string Hold(float seconds) { return "hold 0.93 0.8 " + seconds.ToString(System.Globalization.CultureInfo.InvariantCulture); }
	/// <summary>
	/// Multiline makes ^ and $ match at each line end, so only whole "sound FireSound" lines count,
	/// one per shot.
	/// </summary>
	static int Shots(string output) { return Regex.Matches(output, "^sound FireSound$", RegexOptions.Multiline).Count; }

	[Fact]
	public void SwitchCyclesTheThreeWeaponsWithTheirAmmo()
	{
		string hud = Play.Start(2, "wait 1", "show");
		// The first gun shows 30 and /1, the second gun also shows 30, the launcher shows no 30,
		// and a third Switch returns to the first gun.
		Assert.Contains("label 30 0.080 0.240", hud);
		Assert.Contains("label /1 0.110 0.240", hud);
		Assert.True(Play.Active("Player_Gun") && !Play.Active("gun") && !Play.Active("launcher"));
		Assert.Contains("label 30 0.080 0.240", Play.Go(Switch, "wait 0.02", "show"));
		Assert.True(!Play.Active("Player_Gun") && Play.Active("gun") && !Play.Active("launcher"));
		Assert.DoesNotContain("label 30", Play.Go(Switch, "wait 0.02", "show"));
		Assert.True(!Play.Active("Player_Gun") && !Play.Active("gun") && Play.Active("launcher"));
		Play.Go(Switch, "wait 0.02");
		Assert.True(Play.Active("Player_Gun") && !Play.Active("launcher"));
	}

	[Fact]
	public void FiringKillsTheEnemyInTheCrosshairOnce()
	{
		Play.Start(2, "wait 1");
		// At start the red cross is up with the soldier in view; aiming at Metal at the end swaps
		// it for the standard cross.
		Assert.True(Play.Active("redCross") && !Play.Active("standardCross"));
		// The muzzle flash shows for one frame after the shot.
		Renderer flash = Play.Find<Renderer>("muzzleFlash");
		Play.Go(Fire, "wait 0.02");
		Assert.True(flash.enabled);
		Play.Go("wait 0.02");
		Assert.False(flash.enabled);
		string output = Play.Go(Hold(1));
		// One second of held fire gives more than five shots and kills the soldier; the kill
		// label, the kill field and both kill prefs read 1.
		Assert.True(Shots(output) > 5);
		Assert.True(Play.Find<Animation>("Soldier").IsPlaying("Daying_on_belt"));
		Assert.Contains("label 1 0.080 0.094", Play.Go("show"));
		Assert.Equal(1, Play.Find<GameManager>("Main Camera").kill);
		Assert.Equal(1, PlayerPrefs.GetInt("TotalKills"));
		Assert.Equal(1, PlayerPrefs.GetInt("MostKills"));
		// Two more seconds of fire remove the body, yet TotalKills and score stay at 1, so a dead
		// soldier is counted only once.
		Play.Go(Hold(2));
		Assert.False(Play.Active("Soldier"));
		Assert.Equal(1, GameManager.score);
		Assert.Equal(1, PlayerPrefs.GetInt("TotalKills"));
		Play.Aim("Metal");
		Assert.True(!Play.Active("redCross") && Play.Active("standardCross"));
	}

	[Fact]
	public void TheClipThatEmptiesReloadsOnceThenTheGunClicks()
	{
		string output = Play.Start(2, "wait 1", Hold(3.8f), "show");
		// Exactly 30 shots empty the clip within 3.8 s; the reload starts at once, and the labels
		// read 30 and /0.
		Assert.Equal(30, Shots(output));
		Assert.True(Play.Find<Animation>("GunMachine").IsPlaying("StandingReloadM4"));
		Assert.Contains("sound ReloadSoundM4", output);
		Assert.Contains("label 30 0.080 0.240", output);
		Assert.Contains("label /0 0.110 0.240", output);
		// No firing and no scope until the reload time has passed.
		output = Play.Go(Hold(1), Scope, "wait 0.02");
		Assert.Equal(0, Shots(output));
		// 40 is the unzoomed field of view, so the scope tap did nothing during the reload.
		Assert.Equal(40, Play.Find<Camera>("Main Camera").fieldOfView);
		output = Play.Go("wait 3", Hold(4.5f), "show");
		// After the wait, 4.5 s give exactly 30 more shots and no second reload; with /0 left,
		// playerBurstSound plays and a further hold fires nothing.
		Assert.Equal(30, Shots(output));
		Assert.Contains("label 0 0.080 0.240", output);
		Assert.DoesNotContain("ReloadSoundM4", output);
		Assert.Contains("sound playerBurstSound", output);
		Assert.Equal(0, Shots(Play.Go(Hold(1))));
	}

	[Fact]
	public void ScopeZoomsTheFirstGunAndBack()
	{
		string output = Play.Start(2, "wait 1", Scope, "wait 0.02", "show");
		// Scope sets the field of view to 10 and draws the scope over the whole screen without the
		// pointer; a second tap restores 40.
		Assert.Equal(10, Play.Find<Camera>("Main Camera").fieldOfView);
		Assert.Contains("texture scope 0.000 0.000 1.000 1.000", output);
		Assert.DoesNotContain("texTargetPointer", output);
		output = Play.Go(Scope, "wait 0.02", "show");
		Assert.Equal(40, Play.Find<Camera>("Main Camera").fieldOfView);
		Assert.DoesNotContain("texture scope", output);
	}

	[Fact]
	public void AtMostThreeRocketsEachRearmedLater()
	{
		// Two Switch taps select the launcher.
		Play.Start(2, "wait 1", Switch, Switch);
		Play.Aim("Container23");
		// A rocket at Container23 plays Rocketlanc and hides RocketGun; within 0.2 s enemy12's
		// clone is gone, and enemy14's and a rag clone exist.
		string output = Play.Go(Fire, "wait 0.2");
		Assert.Contains("sound Rocketlanc", output);
		Assert.False(Play.Active("RocketGun"));
		Assert.False(Play.Active("enemy12(Clone)"));
		Assert.True(Play.Active("enemy14(Clone)"));
		Assert.True(Play.Active("rag(Clone)"));
		// Firing before rearming does nothing; RocketReload and RocketGun return between 2.1 and
		// 2.4 s after the shot.
		Assert.DoesNotContain("Rocketlanc", Play.Go(Fire, "wait 2.1"));
		Assert.Contains("sound RocketReload", Play.Go("wait 0.3"));
		Assert.True(Play.Active("RocketGun"));
		// A Fire right at rearming still launches nothing, but one 1.5 s later does, and it takes
		// enemy14's clone.
		Assert.DoesNotContain("Rocketlanc", Play.Go(Fire));
		Play.Aim("Container24");
		Assert.Contains("Rocketlanc", Play.Go("wait 1.5", Fire, "wait 0.2"));
		Assert.False(Play.Active("enemy14(Clone)"));
		// A rocket at one of the soldiers tagged Enemy1 takes that one.
		Play.Aim("RocketSoldier");
		Assert.Contains("Rocketlanc", Play.Go("wait 4", Fire, "wait 0.2"));
		Assert.False(Play.Active("RocketSoldier"));
		Assert.True(Play.Active("Soldier"));
		// After three rockets, count is 3, and Fire taps 4 s apart launch nothing more.
		Assert.DoesNotContain("Rocketlanc", Play.Go("wait 4", Fire, "wait 4", Fire));
		Assert.Equal(3, Play.Find<GameManager>("Main Camera").count);

		// Key z fires a rocket at once, whatever the weapon.
		Play.Go("key z");
		Rigidbody rocket = GameObject.Find("rlRocket(Clone)").GetComponent<Rigidbody>();
		Assert.Equal(30, rocket.velocity.magnitude, 1);
	}

	[Fact]
	public void HitsOnSurfacesSpawnTheirEffects()
	{
		Play.Start(2, "wait 1");
		string[] targets = { "Metal", "Wood", "Concrete", "Water", "Drum" };
		string[] effects = { "metalEffect", "woodEffect", "concreteEffect", "waterEffect", "drumExplosionEffect" };
		// Each surface gets its own effect clone within one frame of the shot; the loop waits 0.2
		// s between shots.
		for (int i = 0; i < targets.Length; i++)
		{
			Play.Aim(targets[i]);
			Play.Go(Fire, "wait 0.02");
			Assert.True(Play.Active(effects[i] + "(Clone)"), effects[i]);
			Play.Go("wait 0.2");
		}
		// Shortly after, the drum itself is gone and a fire effect clone exists.
		Play.Go("wait 0.4");
		Assert.False(Play.Active("Drum"));
		Assert.True(Play.Active("drumFireEffect(Clone)"));
	}

	[Fact]
	public void HealthBarShrinksAndSmokeShowsAtThreeHundred()
	{
		Play.Start(2, "wait 1");
		GameManager.MAX_HEALTH = 800;
		// The strip's third value follows health: 0.124 at 800 and 0.047 at 300, which is 0.124 ×
		// 300 / 800 ≈ 0.0465 after rounding to three decimals. Smoke is off at 800 and on at 300.
		Assert.Contains("texture healtbar_strip 0.101 0.064 0.124 -0.038", Play.Go("wait 0.02", "show"));
		Assert.False(Play.Active("smoke"));
		GameManager.MAX_HEALTH = 300;
		Assert.Contains("texture healtbar_strip 0.101 0.064 0.047 -0.038", Play.Go("wait 0.02", "show"));
		Assert.True(Play.Active("smoke"));
	}

	[Fact]
	public void PauseStopsTheGameAndItsDialogResumesRestartsOrLeaves()
	{
		string output = Play.Start(2, "wait 1", Pause, "wait 0.1", "show");
		// Pausing sets isPause, shows the pause ad and an interstitial, sets the volume to 0,
		// switches the radar off and freezes Soldier2.
		Assert.True(GameManager.isPause);
		Assert.Contains("PauseAds Show", output);
		Assert.Contains("Heyzap interstitial default", output);
		Assert.Equal(0, PlayerPrefs.GetInt("Pause"));
		Assert.Equal(0, AudioListener.volume);
		Assert.False(Play.Find<RadarScript>("Main Camera").enabled);
		Assert.Contains("texture Paused", output);
		Vector3 soldier = GameObject.Find("Soldier2").transform.position;
		Play.Go("wait 1");
		Assert.Equal(soldier, GameObject.Find("Soldier2").transform.position);
		// The resume tap undoes each of these and Soldier2 moves again; Escape also pauses.
		Play.Go("tap 0.38 0.59", "wait 0.5");
		Assert.False(GameManager.isPause);
		Assert.Equal(1, AudioListener.volume);
		Assert.True(Play.Find<RadarScript>("Main Camera").enabled);
		Assert.NotEqual(soldier, GameObject.Find("Soldier2").transform.position);
		Assert.Contains("PauseAds Show", Play.Go("key Escape", "wait 0.02"));
		// From the pause dialog one button reloads level 2 and clears isPause; another loads scene
		// 0.
		Assert.Contains("LoadLevel 2", Play.Go("tap 0.38 0.74", "wait 0.02"));
		Assert.False(GameManager.isPause);
		Assert.Contains("LoadLevel 0", Play.Go("wait 1", Pause, "tap 0.38 0.44", "wait 0.02"));
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void DeathShowsGameOverOnceAndSinksTheView()
	{
		// The held fire scores one kill before health is set to 0.
		Play.Start(2, "wait 1", Hold(0.2f), "wait 1");
		GameManager.MAX_HEALTH = 0;
		// One frame later GameOver shows, the GameOver, lead and bestScore prefs are 1, the gun is
		// hidden and MouseLock is off.
		string output = Play.Go("wait 0.02", "show");
		Assert.Contains("texture GameOver", output);
		Assert.Equal(1, PlayerPrefs.GetInt("GameOver"));
		Assert.Equal(1, PlayerPrefs.GetInt("lead"));
		Assert.Equal(1, PlayerPrefs.GetInt("bestScore"));
		Assert.True(GameManager.gameOver);
		Assert.False(Play.Active("Player_Gun"));
		Assert.False(Play.Find<MouseLock>("Main Camera").enabled);
		// Over 20 s exactly one interstitial shows, the GameOver pref returns to 0, and with
		// CameraRotation off the view sinks to y 0.16 or below.
		output = Play.Go("wait 20");
		Assert.Single(Regex.Matches(output, "Heyzap interstitial"));
		Assert.Equal(0, PlayerPrefs.GetInt("GameOver"));
		Assert.Equal(1, PlayerPrefs.GetInt("bestScore"));
		Assert.False(Play.Find<CameraRotation>("Main Camera").enabled);
		Assert.True(GameObject.Find("Main Camera").transform.localPosition.y <= 0.16f);
		// This button loads level selection, where the page tap starts level 2 again.
		Assert.Contains("LoadLevel 1", Play.Go("tap 0.38 0.62", "wait 0.02"));
		// A second run with the same score keeps the best score at the higher one.
		Play.Go("tap 0.5 0.83", "wait 1", Hold(0.2f), "wait 1");
		Assert.Equal(1, GameManager.score);
		GameManager.MAX_HEALTH = 0;
		Assert.Contains("LoadLevel 0", Play.Go("wait 0.1", "tap 0.38 0.44", "wait 0.02"));
		Assert.Equal(1, PlayerPrefs.GetInt("bestScore"));
	}

	[Fact]
	public void AnEnemyRocketExplodesAndShakesTheView()
	{
		string output = Play.Start(2, "wait 0.3");
		Assert.Contains("sound explosionSound", output);
		Assert.True(Play.Active("explosion"));
		Assert.True(GameObject.Find("explosion").GetComponent<ParticleSystem>().playing);
		Assert.True(GameObject.Find("Player").transform.localPosition.y > 0.5f);
		Assert.Equal(950, GameManager.MAX_HEALTH, 0);
		Play.Go("wait 0.6");
		// The explosion within 0.3 s leaves health at 950 and lifts Player above 0.5; 0.6 s later
		// Player settles at the asserted height to five decimals.
		Assert.Equal(0.392745f, GameObject.Find("Player").transform.localPosition.y, 5);
	}
}
