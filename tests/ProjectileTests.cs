/*
 * Drives scenes through the Play helper with scripted commands and checks what projectiles leave
 * behind: which objects go inactive, which effect clones appear, which sounds are logged and how
 * bodies move. Each test starts a scene by index and advances time with wait commands. It then
 * reads Play.Active, Play.Find and the output string that Play.Go returns. Shots go through
 * RocketAt, which aims before firing, and static flags on bullet are read afterwards to confirm
 * which hit branch ran.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The player's rocket (bullet), the soldiers' bullets (destroyafter), the barrel, and the parachute intro
// (cameraparachute).
public class ProjectileTests
{
	/// <summary>
	/// Aim has to run before the key press so the rocket leaves toward the target; the 1.2-second
	/// wait covers flight and impact, and the returned output lets callers search the logged lines.
	/// </summary>
	static string RocketAt(string target)
	{
		Play.Aim(target);
		return Play.Go("key z", "wait 1.2");
	}

	[Fact]
	public void RocketActsByTheTagItHits()
	{
		// Sound is switched on before play so every later hit in this test takes the path that
		// logs explosion sounds.
		Play.Start(3, "pref SoundOn True", "wait 7.2");
		RocketAt("Drum2");
		Assert.False(Play.Active("Drum2"));
		Assert.True(Play.Active("prefabWallExplosion(Clone)") && Play.Active("prefabWallFire(Clone)"));
		Assert.False(Play.Active("cg"));
		RocketAt("TankBody");
		Assert.True(Play.Active("prefebTankExplosion(Clone)") && Play.Active("prefabTankFire(Clone)"));
		RocketAt("PatrolEnemy");
		Assert.True(Play.Find<Animation>("PatrolEnemy").IsPlaying("Daying_on_back"));
		Assert.True(Play.Active("bloodEffect(Clone)"));
		// The enemy stays active while its dying animation plays and is gone only after a further
		// 1.5 seconds.
		Play.Go("wait 1.5");
		Assert.False(Play.Active("PatrolEnemy"));
		RocketAt("Heli_Enemy");
		Assert.True(bullet.heli2_bool);
		Assert.False(Play.Active("Heli_Enemy"));
		// Target and expected wreck prefab alternate, so the loop steps by two: at i = 2 it fires
		// at car and expects DestroyCar(Clone).
		string[] wrecks = { "f16first", "DestroyF16", "car", "DestroyCar", "truck", "DestroyTruck", "factory_explode", "DestroyFactory" };
		for (int i = 0; i < wrecks.Length; i += 2)
		{
			RocketAt(wrecks[i]);
			Assert.False(Play.Active(wrecks[i]));
			// The wreck name is passed as the failure message so a failing pair identifies itself.
			Assert.True(Play.Active(wrecks[i + 1] + "(Clone)"), wrecks[i + 1]);
		}
		Assert.True(bullet.Factory_false);
		// The factory wreck is compared with an exact world position, so moving it in the scene
		// breaks this assertion.
		Assert.Equal(new Vector3(142.8028f, -1.51044f, 281.1939f), GameObject.Find("DestroyFactory(Clone)").transform.position);
	}

	[Fact]
	public void ExplosionIsHeardWhenSoundIsOn()
	{
		Play.Start(3, "pref SoundOn True", "wait 7.2");
		Assert.Equal(2, Regex.Matches(RocketAt("Building"), "sound explosionSound").Count);
	}

	[Fact]
	public void SoldierBulletSoundsAndGoesAtTheCamera()
	{
		Play.Start(2, "wait 0.02");
		Play.Until(() => Play.Active("soldierBullet(Clone)"), 15);
		GameObject shot = GameObject.Find("soldierBullet(Clone)");
		Vector3 last = shot.transform.position;
		// Records the shot's position each step until it is destroyed, so last holds where it
		// ended; Unity's overloaded == makes a destroyed object compare equal to null.
		Play.Until(() => { if (shot) last = shot.transform.position; return shot == null; }, 1.5f);
		Assert.True(Vector3.Distance(last, GameObject.Find("Main Camera").transform.position) < 1);
		Assert.Contains("sound rocketexpo", Play.Go("wait 1"));
	}

	// A block on the barrel's line, made as the example's scenes make theirs.
	static GameObject Block(string name, float x, float width, string tag)
	{
		// Each block sits at height 0.5 and z -10 with no parent, and only its x extent varies, so
		// blocks line up along x.
		return Scenes.Box<BoxCollider>(Scenes.Obj(name, x, 0.5f, -10, null, tag), width, 2, 2).gameObject;
	}

	[Fact]
	public void BarrelBlastRemovesBricksAndEnemiesNearItAndPushesThem()
	{
		Play.Start(3, "wait 0.02");
		// A wall hides a second brick from the blast, and a second barrel has nothing near it.
		Block("wall", -31.2f, 0.2f, "Untagged");
		Block("hiddenBrick", -32, 1, "brick");
		// The lone barrel is far along +x and is expected to be gone at the end, even with nothing
		// near it.
		Block("loneBarrel", 30, 1, "Untagged").AddComponent<barrel>();
		Play.Go("wait 2.9");
		// The Rigidbody is taken while the brick is active because GameObject.Find cannot locate
		// it once the blast deactivates it; its velocity is read afterwards.
		Rigidbody brick = GameObject.Find("brick").GetComponent<Rigidbody>();
		Assert.True(Play.Active("barrel") && Play.Active("BarrelEnemy"));
		string output = Play.Go("wait 0.2");
		Assert.Contains("Count of colliders = 5", output);
		Assert.False(Play.Active("brick") || Play.Active("BarrelEnemy") || Play.Active("barrel"));
		// Positive x and y velocity shows the blast pushed the brick up and away along +x.
		Assert.True(brick.velocity.x > 0 && brick.velocity.y > 0);
		Assert.True(Play.Active("hiddenBrick"));
		Assert.False(Play.Active("loneBarrel"));
	}

	[Fact]
	public void ParachuteIntroAndTheCamerasSwitchAndBack()
	{
		Play.Start(3, "wait 1.4");
		Assert.False(Play.Active("marine"));
		Play.Go("wait 0.2");
		Assert.True(Play.Find<Animation>("marine").IsPlaying("Jump_Up0"));
		Rigidbody marine = GameObject.Find("marine").GetComponent<Rigidbody>();
		Play.Go("wait 1");
		// A slow fall between 0 and -1 is expected here, before the parachute appears.
		Assert.True(marine.velocity.y < 0 && marine.velocity.y > -1);
		Assert.False(Play.Active("Parachute"));
		Play.Go("wait 1");
		Assert.True(Play.Active("Parachute"));
		// Once the parachute appears the marine's drag is 25, which keeps the descent slow.
		Assert.Equal(25, marine.drag);
		Play.Go("wait 1.5");
		Assert.True(Play.Active("ParachuteCamera") && !Play.Active("Main Camera"));
		// The fire texture is absent while the parachute camera is in use and returns one step
		// after the main camera is back.
		Assert.DoesNotContain("texture fire", Play.Go("show"));
		Play.Go("wait 2");
		Assert.False(Play.Active("ParachuteCamera"));
		Assert.True(Play.Active("Main Camera"));
		Assert.Contains("texture fire", Play.Go("wait 0.02", "show"));
	}
}
