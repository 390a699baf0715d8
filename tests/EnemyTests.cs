/*
 * Drives scene 2's ground soldiers and gunship, and scene 3's transport helicopter, through Play,
 * which starts each test from a fresh scene with cleared statics and then runs timed commands and
 * frames. Each test switches off the enemies it doesn't study. It reads state through
 * GameObject.Find and components, and reads health as GameManager.MAX_HEALTH, which the tests
 * watch fall on hits and set to 0 to kill the player. Times are fixed windows: a wait that is too
 * short, or a Play.Until limit that is too tight, fails the test through an assertion.
 */
using UnityEngine;
using Xunit;

// The ground soldiers (scene 2), the enemy gunship (scene 2) and the transport helicopter (scene 3).
public class EnemyTests
{
	/// <summary>
	/// A name that Find can't return gives null, and SetActive on null throws, so each name passed
	/// must still be active.
	/// </summary>
	static void Off(params string[] names)
	{
		foreach (string name in names)
			GameObject.Find(name).SetActive(false);
	}

	/// <summary>
	/// Gives the angle in degrees between two directions; the dot of the unit vectors is clamped to
	/// [-1, 1] so rounding can't make Acos return NaN. For example, perpendicular vectors give dot
	/// 0, Acos π/2, so 90.
	/// </summary>
	static float Angle(Vector3 a, Vector3 b) { return (float)(System.Math.Acos(System.Math.Clamp(Vector3.Dot(a.normalized, b.normalized), -1f, 1f)) * 180 / System.Math.PI); }

	static bool Playing(string soldier, string clip) { return Play.Find<Animation>(soldier).IsPlaying(clip); }

	static float FromPlayer(string name) { return Vector3.Distance(GameObject.Find(name).transform.position, GameObject.Find("Player").transform.position); }

	// The player moves away from a soldier that reached it: the soldier walks after it again.
	static void PlayerMovesAwayAndIsFollowed(string soldier, float attackDist)
	{
		// Steps 3 back along z; Until then fails the test unless the soldier closes to attackDist
		// within 5 s.
		GameObject.Find("Player").transform.position += new Vector3(0, 0, -3);
		Play.Until(() => FromPlayer(soldier) <= attackDist, 5);
	}

	[Fact]
	public void SoldierWakesAtTheFirstShotThenTakesCoverAndAttacksInTurn()
	{
		Play.Start(2, "wait 1");
		Off("Soldier2", "StairSoldier", "RocketSoldier", "HeliManager");
		Assert.True(Play.Find<PatrolJavaScript>("Soldier").enabled);
		Assert.False(Play.Find<SoldierAI>("Soldier").enabled);
		// Fire is the same tap GameplayTests names Fire; aimed at Metal, the shot misses the
		// soldier yet still switches it from patrol to SoldierAI.
		Play.Aim("Metal");
		Play.Go("tap 0.93 0.8", "wait 0.1");
		Assert.False(Play.Find<PatrolJavaScript>("Soldier").enabled);
		Assert.True(Play.Find<SoldierAI>("Soldier").enabled);
		Assert.True(Playing("Soldier", "moveAnim"));
		// The soldier's fire sound stays muted for about the first 3 s of its run.
		Assert.True(Play.Find<AudioSource>("EnemyFireSound").mute);
		Play.Go("wait 3");
		Assert.False(Play.Find<AudioSource>("EnemyFireSound").mute);
		Play.Until(() => Playing("Soldier", "takeCoverAnim"), 8);
		// With precision 0 both values are rounded to whole numbers, so cover is taken where the
		// distance rounds to 6.
		Assert.Equal(6, FromPlayer("Soldier"), 0);
		float health = GameManager.MAX_HEALTH;
		Play.Go("wait 2");
		// Two seconds in cover cost no health.
		Assert.Equal(health, GameManager.MAX_HEALTH);
		Play.Until(() => Playing("Soldier", "attackAnim"), 1.5f);
		// Half a second of attack shows the blood texture, costs at least 14 and leaves a
		// soldierBullet clone.
		Assert.Contains("texture blood ", Play.Go("wait 0.5", "show"));
		Assert.True(GameManager.MAX_HEALTH <= health - 14);
		Assert.True(Play.Active("soldierBullet(Clone)"));
		// After 2.6 s it is back in cover, so attack and cover alternate.
		Play.Go("wait 2.6");
		Assert.True(Playing("Soldier", "takeCoverAnim"));
		PlayerMovesAwayAndIsFollowed("Soldier", 6);
	}

	[Fact]
	public void ActivationByDistance()
	{
		Play.Start(2, "wait 0.5");
		Assert.False(Play.Find<SoldierAI>("Soldier").enabled);
		// A distance of 10 takes in the soldier's place, so one 0.02 s frame later SoldierAI is
		// on, where it had stayed off until now.
		Play.Find<activationc>("Soldier").activationdistance = 10;
		Play.Go("wait 0.02");
		Assert.True(Play.Find<SoldierAI>("Soldier").enabled);
	}

	[Fact]
	public void OtherSoldiersAttackAtOnceClimbAndIdleOncePlayerIsDead()
	{
		Play.Start(2, "wait 0.02");
		Off("RocketSoldier", "HeliManager");
		// The stair soldier's run ends far from the top of the stair.
		GameObject.Find("stairEnd").transform.position = new Vector3(4, 1, -1);
		// Soldier2 and StairSoldier need no shot to wake: within 14 s both attack, StairSoldier
		// from a point still above y 1 and short of z 3.6.
		Play.Until(() => Playing("StairSoldier", "attackAnim"), 14);
		Vector3 stair = GameObject.Find("StairSoldier").transform.position;
		Assert.True(stair.y > 1 && stair.z < 3.6f);
		Assert.True(Playing("Soldier2", "attackAnim"));
		Assert.Equal(7, FromPlayer("Soldier2"), 0);
		float health = GameManager.MAX_HEALTH;
		Play.Go("wait 1");
		// The two attackers together take at least 18 in one second.
		Assert.True(GameManager.MAX_HEALTH <= health - 18);
		PlayerMovesAwayAndIsFollowed("Soldier2", 7);

		// With health at 0, 0.1 s later both soldiers idle, the fire sound is muted, and
		// StairSoldier is still exactly where it stood when it first attacked.
		GameManager.MAX_HEALTH = 0;
		Play.Go("wait 0.1");
		Assert.True(Playing("Soldier2", "idleAnim"));
		Assert.True(Playing("StairSoldier", "idleAnim"));
		Assert.True(Play.Find<AudioSource>("EnemyFireSound").mute);
		Assert.Equal(stair, GameObject.Find("StairSoldier").transform.position);
	}

	[Fact]
	public void GunshipAppearsFliesHoversAndShoots()
	{
		// The first 1.9 s print "Player fire ONNN" and leave EnemyHeli inactive; 0.2 s later it
		// must exist, or the transform reads below throw.
		string output = Play.Start(2, "wait 1.9");
		Assert.Contains("Player fire ONNN", output);
		Assert.False(Play.Active("EnemyHeli"));
		Off("Soldier2", "StairSoldier", "RocketSoldier");
		Play.Go("wait 0.2");
		Transform heli = GameObject.Find("EnemyHeli").transform, rotor = GameObject.Find("topfan").transform, back = GameObject.Find("backFan").transform;
		Quaternion spin = rotor.rotation, backSpin = back.rotation;
		// Once the gunship is in, the message stops, its sound is enabled and both rotors turn
		// within one 0.02 s frame.
		Assert.DoesNotContain("Player fire ONNN", Play.Go("wait 0.02"));
		Assert.True(Play.Find<AudioSource>("EnemyHeli").enabled);
		Assert.NotEqual(spin, rotor.rotation);
		Assert.NotEqual(backSpin, back.rotation);
		float health = GameManager.MAX_HEALTH;
		// Exact equality: within 3 s the gunship must stop on HeliSpawn1's position, not merely
		// near it.
		Play.Until(() => heli.position == GameObject.Find("HeliSpawn1").transform.position, 3);
		Play.Go("wait 1");
		// Hovering for 1 s costs the player more than 20, sets the static blood flag, and keeps
		// the gunship's nose within 10° of the player.
		Assert.True(GameManager.MAX_HEALTH < health - 20);
		Assert.True(HeliInstantiate2.isDrawBloodTexture);
		Assert.True(Angle(heli.forward, GameObject.Find("Player").transform.position - heli.position) < 10);
		GameObject shot = GameObject.Find("heliBullet(Clone)");
		// A destroyed Unity object compares equal to null, so this first waits for the captured
		// heliBullet clone to go, then for the gunship to leave its spawn.
		Play.Until(() => shot == null, 1.9f);
		Play.Until(() => heli.position != GameObject.Find("HeliSpawn1").transform.position, 10);
	}

	[Fact]
	public void GunshipTurnsTowardWhereItFlies()
	{
		Play.Start(2, "wait 2.2");
		Transform heli = GameObject.Find("EnemyHeli").transform, spawn = GameObject.Find("HeliSpawn1").transform;
		// Angle between the nose and the way to HeliSpawn1; half a second later it must be over
		// 30° smaller.
		float before = Angle(heli.forward, spawn.position - heli.position);
		Play.Go("wait 0.5");
		Assert.True(Angle(heli.forward, spawn.position - heli.position) < before - 30);
	}

	[Fact]
	public void GunshipHoldsFireWhilePausedAndAfterGameOverUntilALevelStartsAgain()
	{
		Play.Start(2, "pref SoundOn False", "wait 0.02");
		Off("Soldier2", "StairSoldier", "RocketSoldier");
		// Five seconds of gunship fire, then the tap GameplayTests names Pause; health below 1000
		// shows hits were taken, and 2 s paused cost nothing.
		Play.Go("wait 5", "tap 0.04 0.06", "wait 0.1");
		Assert.False(Play.Find<AudioSource>("EnemyHeli").enabled);
		float health = GameManager.MAX_HEALTH;
		Assert.True(health < 1000);
		Play.Go("wait 2");
		Assert.Equal(health, GameManager.MAX_HEALTH);
		// The resume tap brings damage back; after death, 2 s again cost nothing.
		Play.Go("tap 0.38 0.59", "wait 0.1");
		Assert.True(GameManager.MAX_HEALTH < health);
		GameManager.MAX_HEALTH = 0;
		Play.Go("wait 0.1");
		health = GameManager.MAX_HEALTH;
		Play.Go("wait 2");
		Assert.Equal(health, GameManager.MAX_HEALTH);
		// These taps leave game over and start the level again without Play.Start; gameOver
		// clears, and after 5 s health is checked below 1000 once more.
		Play.Go("tap 0.38 0.62", "wait 0.1", "tap 0.5 0.83", "wait 0.1");
		Assert.False(GameManager.gameOver);
		Play.Go("wait 5");
		Assert.True(GameManager.MAX_HEALTH < 1000);
	}

	[Fact]
	public void ChecSwitchesTheGunshipBackOnAndCheckActivatesItWhenFewEnemiesAreLeft()
	{
		Play.Start(2, "wait 1");
		// With HeliInstantiate2 off, the gunship stays away while RocketSoldier lives; destroying
		// RocketSoldier makes EnemyHeli active 0.05 s later.
		Play.Find<HeliInstantiate2>("HeliManager").enabled = false;
		Play.Go("wait 1");
		Assert.False(Play.Active("EnemyHeli"));
		Object.Destroy(GameObject.Find("RocketSoldier"));
		Play.Go("wait 0.05");
		Assert.True(Play.Active("EnemyHeli"));
		// HeliInstantiate2 stays off through 17.8 s more and is back on within the next 0.3 s.
		Play.Go("wait 17.8");
		Assert.False(Play.Find<HeliInstantiate2>("HeliManager").enabled);
		Play.Go("wait 0.3");
		Assert.True(Play.Find<HeliInstantiate2>("HeliManager").enabled);
	}

	[Fact]
	public void TransportHelicopterDropsItsSoldiersAndLeaves()
	{
		// In scene 3 at 34.9 s, Enemy1 and Enemy2 are inactive and HeliAI is off; within 0.2 s the
		// helicopter sound prints and HeliAI is on.
		string output = Play.Start(3, "wait 34.9");
		Assert.False(Play.Active("Enemy1") || Play.Active("Enemy2"));
		Assert.False(Play.Find<HeliAI>("TransportHeli").enabled);
		Assert.Contains("sound enemyHeliAudio", Play.Go("wait 0.2"));
		Assert.True(Play.Find<HeliAI>("TransportHeli").enabled);
		Vector3 arriving = GameObject.Find("TransportHeli").transform.position;
		// Far from its landing it flies at its top speed, 30 a second.
		Play.Go("wait 1");
		Assert.Equal(30, Vector3.Distance(GameObject.Find("TransportHeli").transform.position, arriving), 0);
		// The four passenger clones appear between 3.8 and 4.0 s later, each within 0.5 of "ins".
		Play.Go("wait 3.8");
		Assert.False(Play.Active("sittingEnemy(Clone)"));
		Play.Go("wait 0.2");
		Vector3 ins = GameObject.Find("ins").transform.position;
		foreach (string spawned in new[] { "sittingEnemy(Clone)", "enemy1(Clone)", "enemy2(Clone)", "enemy3(Clone)" })
			Assert.True(Vector3.Distance(ins, GameObject.Find(spawned).transform.position) < 0.5f);
		Play.Go("wait 5.1");
		// After 5.1 s more, HeliSoldier0 and HeliSoldier3 run HeliSoldierAI while Enemy1 is still
		// absent; 1.1 s on, Enemy1 and Enemy2 appear and HeliAIReturn replaces HeliAI.
		Assert.True(Play.Find<HeliSoldierAI>("HeliSoldier0").enabled && Play.Find<HeliSoldierAI>("HeliSoldier3").enabled);
		Assert.False(Play.Active("Enemy1"));
		Play.Go("wait 1.1");
		Assert.True(Play.Active("Enemy1") && Play.Active("Enemy2"));
		Assert.True(Play.Find<HeliAIReturn>("TransportHeli").enabled);
		Assert.False(Play.Find<HeliAI>("TransportHeli").enabled);
		Vector3 leaving = GameObject.Find("TransportHeli").transform.position;
		Play.Go("wait 1");
		Assert.True(Vector3.Distance(GameObject.Find("TransportHeli").transform.position, GameObject.Find("heliAway").transform.position)
			< Vector3.Distance(leaving, GameObject.Find("heliAway").transform.position));
		// Leaving, it closes on heliAway at a rounded 10 a second, a third of its arrival speed,
		// and its sound stops within 8 s.
		Assert.Equal(10, Vector3.Distance(GameObject.Find("TransportHeli").transform.position, leaving), 0);
		Assert.True(Play.Find<AudioSource>("TransportHeli").playing);
		Play.Go("wait 8");
		Assert.False(Play.Find<AudioSource>("TransportHeli").playing);
		// HeliSoldier0 is still walking and stays below z 30.
		Assert.True(Playing("HeliSoldier0", "moveAnim") && GameObject.Find("HeliSoldier0").transform.position.z < 30);
	}
}
