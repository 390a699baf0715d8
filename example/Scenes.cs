// The scenes, built from the game's own components as a scene would hold them: 0 main menu, 1 level selection,
// 2 Level 1, 3 Level 2. The art is missing, so fields get blank placeholder textures, clips and prefabs named
// after the field. No game logic lives here.
using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Scene building for the host: Build is the SceneBuilder that Commands.Start installs, and
/// EngineHost.LoadScene calls it after clearing the previous scene.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Every enemy gets the death clips at 3 seconds each and the soldier clips at 1 second each.
	/// </summary>
	static readonly string[] DeathClips = { "Daying_on_belt", "Daying_squat", "MRG_Daying_squat", "Daying_on_back" };
	static readonly string[] SoldierClips = { "moveAnim", "attackAnim", "idleAnim", "takeCoverAnim", "runAnim" };

	public static void Build(int level)
	{
		// A level outside 0–3 builds nothing here but still gets a reporter object.
		switch (level)
		{
			case 0: MainMenu(); break;
			case 1: LevelSelection(); break;
			case 2: Level1(); break;
			case 3: Level2(); break;
		}
		// Runs after the switch, so that in scene 0 Find returns the Main Camera MainMenu just
		// made. Other scenes get a separate LevelReporter object at the origin.
		Reporter(level == 0 ? GameObject.Find("Main Camera") : Obj("LevelReporter", 0, 0, 0));
	}

	/// <summary>
	/// The parent is set before localPosition, so x, y and z are offsets from the parent when there
	/// is one.
	/// </summary>
	public static GameObject Obj(string name, float x, float y, float z, GameObject parent = null, string tag = "Untagged")
	{
		GameObject o = new GameObject(name) { tag = tag };
		if (parent != null)
			o.transform.parent = parent.transform;
		o.transform.localPosition = new Vector3(x, y, z);
		return o;
	}

	/// <summary>
	/// Deactivates the object and returns it, so it can wrap an Obj call inline.
	/// </summary>
	static GameObject Off(GameObject o) { o.SetActive(false); return o; }

	public static T Box<T>(GameObject o, float x, float y, float z) where T : Collider
	{
		T c = o.AddComponent<T>();
		c.size = new Vector3(x, y, z);
		return c;
	}

	static Rigidbody Body(GameObject o, bool gravity)
	{
		Rigidbody body = o.AddComponent<Rigidbody>();
		body.useGravity = gravity;
		return body;
	}

	/// <summary>
	/// Reuses an existing Animation component, so repeated calls on one object add to the same set
	/// of clips, each of the given length.
	/// </summary>
	static Animation Clips(GameObject o, float length, params string[] names)
	{
		Animation a = o.animation ?? o.AddComponent<Animation>();
		foreach (string name in names)
			a.AddClip(new AnimationClip(name, length), name);
		return a;
	}

	static GUISkin Skin(string name)
	{
		// Twenty custom styles, each named after the skin and its index, such as "hudSkin[3]" for
		// a skin named hudSkin.
		GUISkin skin = new GUISkin { name = name, customStyles = new GUIStyle[20] };
		for (int i = 0; i < skin.customStyles.Length; i++)
			skin.customStyles[i] = new GUIStyle { name = name + "[" + i + "]" };
		return skin;
	}

	// Fills the fields still empty with placeholders named after the field: textures, clips, skins and blank prefabs.
	static T Fill<T>(T script) where T : Component
	{
		// Only public instance fields are considered; fields of any other type keep whatever they
		// hold.
		foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			// The Unity truth test also treats a destroyed object as empty, so that field gets a
			// new placeholder.
			if (f.GetValue(script) is UnityEngine.Object set && set)
				continue;
			Type t = f.FieldType;
			// For example, an AudioClip field called fireSound gets a 1-second clip named
			// fireSound, and a GameObject field gets a blank prefab that is outside the scene
			// until instantiated.
			object value = t == typeof(Texture) ? new Texture(f.Name, 64, 64)
				: t == typeof(AudioClip) ? new AudioClip(f.Name, 1)
				: t == typeof(AnimationClip) ? new AnimationClip(f.Name, 1)
				: t == typeof(GUISkin) ? Skin(f.Name)
				: t == typeof(GameObject) ? EngineHost.Prefab(f.Name)
				: (object)null;
			if (value != null)
				f.SetValue(script, value);
		}
		return script;
	}

	static void Reporter(GameObject o)
	{
		o.AddComponent<GoogleAnalyticsV3>();
		o.AddComponent<LevelReporter>();
	}

	static void MainMenu()
	{
		GameObject camera = Obj("Main Camera", 0, 0, 0, null, "MainCamera");
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		// Fill runs first, so the MenuAudio assignment replaces the placeholder prefab it would
		// otherwise hold.
		Fill(camera.AddComponent<Menu>()).MenuAudio = camera;
		LeaderboardAchievement lead = Fill(camera.AddComponent<LeaderboardAchievement>());
		lead.levelAchievementID = new string[10];
		for (int i = 0; i < 10; i++)
			lead.levelAchievementID[i] = "level" + new[] { 4, 5, 7, 8, 9, 10, 11, 12, 13, 15 }[i];
		// Every public string field is then set to its own name. levelAchievementID is a string
		// array, so the loop leaves it alone.
		foreach (FieldInfo f in typeof(LeaderboardAchievement).GetFields())
			if (f.FieldType == typeof(string))
				f.SetValue(lead, f.Name);
		camera.AddComponent<AdController>();
	}

	static void LevelSelection()
	{
		GameObject camera = Obj("Main Camera", 0, 0, 0, null, "MainCamera");
		camera.AddComponent<Camera>();
		Fill(camera.AddComponent<levelScelection>());
	}

	// An enemy body: a capsule with a body that gravity leaves alone, and its move, attack and death clips.
	static GameObject Enemy(GameObject o, string tag)
	{
		o.tag = tag;
		Box<CapsuleCollider>(o, 1, 2, 1);
		// The body has no gravity, so the enemy stays where it is placed.
		Body(o, false);
		Clips(o, 1, SoldierClips);
		Clips(o, 3, DeathClips);
		return o;
	}

	static GameObject SoldierBullet()
	{
		// A prefab, not a scene object. Level 1 shares one among its soldiers, while each Level 2
		// soldier gets its own.
		GameObject bullet = EngineHost.Prefab("soldierBullet");
		Box<BoxCollider>(bullet, 0.2f, 0.2f, 0.2f);
		Body(bullet, false);
		bullet.AddComponent<AudioSource>();
		Fill(bullet.AddComponent<destroyafter>());
		return bullet;
	}

	// A soldier's AI (SoldierAI and those like it) wired to the player, its bullet and the spots it fires from.
	static T Arm<T>(T ai, GameManager game, float attackDist, float healthreduce, GameObject bullet) where T : MonoBehaviour
	{
		// Dynamic binding lets this one wiring serve any AI type with these members. A type
		// lacking one throws a binder exception at runtime.
		dynamic soldier = ai;
		// The Player root, which is the parent of the camera that carries GameManager.
		soldier.player = game.transform.parent;
		soldier.model = ai.transform;
		soldier.attackDist = attackDist;
		soldier.healthreduce = healthreduce;
		soldier.bullet = bullet;
		soldier.bulletSpeed = 40;
		// The chained assignment gives all three fields the same GameManager.
		soldier.gamemanger = soldier.pauseCheck = soldier.gameManager_var = game;
		soldier.bulletPosition = Obj("bulletPosition", 0, 1, 0.8f, ai.gameObject);
		soldier.posGo = soldier.bulletPosition.transform;
		soldier.FireEfect = Obj("FireEfect", 0, 1, 0.8f, ai.gameObject);
		// Fill comes last, so it only fills fields that are still empty after the wiring above.
		return Fill(ai);
	}

	// The player shared by both levels: the camera with GameManager, the guns, crosshair, effects and body.
	static GameManager Player()
	{
		// The Player root sits at the origin. The camera is its child 0.907 higher, so
		// GameManager's parent is this object.
		GameObject player = Obj("Player", 0, 0.392745f, 0);
		GameObject camera = Obj("Main Camera", 0, 0.9070835f, 0, player, "MainCamera");
		Obj("heliInterier", -0.0170173f, 1.294332f, -0.1130926f, player);
		Box<CapsuleCollider>(Obj("Capsule", 0, 0, 0, player, "Player"), 1, 2, 1);
		Box<BoxCollider>(camera, 0.5f, 0.5f, 0.5f);
		camera.AddComponent<Camera>().fieldOfView = 40;
		camera.AddComponent<AudioSource>().clip = new AudioClip("music", 60);
		GameManager game = camera.AddComponent<GameManager>();
		game.RadarScript = camera.AddComponent<RadarScript>();
		game.Script = camera.AddComponent<MouseLock>();
		game.rotationScript = camera.AddComponent<CameraRotation>();
		game.character = camera.GetComponent<CharacterController>();
		game.cameraPos = camera.transform;

		// Each gun holder sits right of, below and in front of the camera, because it is parented
		// to it.
		game.Player_Gun = Obj("Player_Gun", 0.3f, -0.3f, 0.5f, camera);
		game.GunMachine = Obj("GunMachine", 0, 0, 0, game.Player_Gun);
		Clips(game.GunMachine, 0.1f, "StandingFire");
		Clips(game.GunMachine, 1, "StandingReloadM4");
		game.gun = Obj("gun", 0.3f, -0.3f, 0.5f, camera);
		game.Gun1 = Obj("Gun1", 0, 0, 0, game.gun);
		Clips(game.Gun1, 0.1f, "Fire");
		Clips(game.Gun1, 1, "Reload");
		game.launcher = Obj("launcher", 0.3f, -0.3f, 0.5f, camera);
		Clips(game.launcher, 0.5f, "Fire");
		Clips(game.launcher, 1, "Reload");
		game.RocketGun = Obj("RocketGun", 0, 0, 0.3f, game.launcher);
		game.rocketPos = Obj("rocketPos", 0, -0.2f, 1, camera).transform;
		game.flamePos = Obj("flamePos", 0.3f, -0.3f, 1, camera).transform;
		game.muzzleFlash = Obj("muzzleFlash", 0.3f, -0.3f, 1, camera).AddComponent<Renderer>();
		game.standardCross = Obj("standardCross", 0, 0, 1, camera);
		game.standard = Obj("standard", 0, 0, 1, camera);
		// The red crosshair and the effect objects start inactive.
		game.redCross = Off(Obj("redCross", 0, 0, 1, camera));
		GameObject heliAudio = Obj("heliAudio", 0, 0, 0, camera);
		heliAudio.AddComponent<AudioSource>();
		game.heliAudio = heliAudio;
		game.explosion = Off(Obj("explosion", 0, 0, 5, player));
		game.explosion.AddComponent<ParticleSystem>();
		game.smoke = Off(Obj("smoke", 0, 0, 1, camera));
		game.enemyHeliSmoke = Off(Obj("enemyHeliSmoke", 0, 15, 50));
		Obj("EnemyFireSound", 0, 0, 0).AddComponent<AudioSource>();

		// A rocket prefab with a gravity-free body. game.rlRocket holds the Rigidbody, not the
		// object.
		GameObject rocket = EngineHost.Prefab("rlRocket");
		Box<BoxCollider>(rocket, 0.3f, 0.3f, 0.3f);
		game.rlRocket = Body(rocket, false);
		rocket.AddComponent<AudioSource>();
		Fill(rocket.AddComponent<bullet>()).cg = Obj("cg", 0, 0, 0, rocket).transform;
		// Placeholders for whatever GameManager fields the wiring above left empty.
		Fill(game);

		GameObject ads = Obj("Ads", 0, 0, 0);
		ads.AddComponent<leader1>();
		ads.AddComponent<AdController>();
		return game;
	}

	static void Level1()
	{
		GameManager game = Player();
		GameObject player = game.transform.parent.gameObject, level = Obj("Level", 0, 0, 0);
		GameObject soldierBullet = SoldierBullet();

		GameObject soldier = Enemy(Obj("Soldier", 0, 1, 12, level), "Enemy1");
		// The AI starts disabled. ActivationCode and activationc keep references to it, with an
		// activation distance of 30.
		SoldierAI ai = Arm(soldier.AddComponent<SoldierAI>(), game, 6, 0.5f, soldierBullet);
		ai.enabled = false;
		ActivationCode activation = soldier.AddComponent<ActivationCode>();
		activation.AI = ai;
		activation.gamemanger = game;
		activation.patrolling = soldier.AddComponent<PatrolJavaScript>();
		activationc distance = soldier.AddComponent<activationc>();
		distance.soldier = ai;
		distance.target = player.transform;
		distance.fighter = soldier.transform;
		distance.activationdistance = 30;

		GameObject soldier2 = Enemy(Obj("Soldier2", -8, 1, 12, level), "Enemy2");
		// Unlike the first soldier, this AI is left enabled.
		Arm(soldier2.AddComponent<SoldierAI2>(), game, 7, 0.3f, soldierBullet);

		GameObject stair = Enemy(Obj("StairSoldier", 4, 0, 11, level), "Enemy3");
		StairSoldierAI climber = stair.AddComponent<StairSoldierAI>();
		// The stair soldier's player and player2 point at two stair markers, not at the Player.
		climber.player = Obj("stairTop", 4, 4, 8).transform;
		climber.player2 = Obj("stairEnd", 4, 1, 2).transform;
		climber.model = stair.transform;
		climber.attackDist = 4.2f;
		climber.runDistance = 4.5f;
		climber.bullet = soldierBullet;
		climber.bulletSpeed = 40;
		climber.pauseCheck = climber.gameManager_var = game;
		climber.bulletPosition = Obj("bulletPosition", 0, 1, -0.8f, stair);
		climber.posGo = climber.bulletPosition.transform;
		Fill(climber);

		// Going by RocketSoldierAI's code: the player root at (0, 0.39, 0) is about 26.2 from (8,
		// 1, 25). That is inside 40, so the soldier fires from its first Update and every 5 s
		// after, taking 50 from MAX_HEALTH each time.
		GameObject rocketeer = Enemy(Obj("RocketSoldier", 8, 1, 25, level), "Enemy1");
		RocketSoldierAI rockets = rocketeer.AddComponent<RocketSoldierAI>();
		rockets.player = player.transform;
		rockets.attackDist = 40;
		rockets.rocketInterval = 5;
		rockets.healthreduce = 50;

		GameObject enemies = Obj("Enemies", 0, 0, 0);
		Enemy_Instantiate2 spawner = enemies.AddComponent<Enemy_Instantiate2>();
		game.Enemies = spawner;
		spawner.enemy12 = Enemy(EngineHost.Prefab("enemy12"), "Enemy1");
		spawner.enemy14 = Enemy(EngineHost.Prefab("enemy14"), "Enemy1");
		Box<BoxCollider>(Obj("Container23", -20, 1, 20, null, "Container23"), 3, 3, 3);
		Box<BoxCollider>(Obj("Container24", 20, 1, 20, null, "Container24"), 3, 3, 3);
		// The spawn points are 3 units beyond the containers on z (20 to 23), where
		// Enemy_Instantiate2.Start instantiates enemy12 and enemy14.
		spawner.enemyPos12 = Obj("enemyPos12", -20, 1, 23).transform;
		spawner.enemyPos14 = Obj("enemyPos14", 20, 1, 23).transform;

		string[] targets = { "Drum", "Metal", "Wood", "Concrete", "Water" };
		for (int i = 0; i < targets.Length; i++)
			Box<BoxCollider>(Obj(targets[i], -30 + 15 * i, 6, 40, null, targets[i]), 2, 2, 2);

		// The gunship starts inactive.
		GameObject gunship = Off(Obj("EnemyHeli", 0, 20, 100, null, "EnemyHeli"));
		Box<BoxCollider>(gunship, 4, 2, 6);
		gunship.AddComponent<AudioSource>();
		gunship.AddComponent<HeliMainWingSpinMachineGun>().topfan = Obj("topfan", 0, 1.2f, 0, gunship);
		gunship.AddComponent<HeliBackWingSpin>().backFan = Obj("backFan", 0, 0.5f, -3.5f, gunship);
		GameObject heliBullet = EngineHost.Prefab("heliBullet");
		Box<BoxCollider>(heliBullet, 0.2f, 0.2f, 0.2f);
		Body(heliBullet, false);
		heliBullet.AddComponent<MIniTanksBulletCollision>();
		HeliInstantiate2 heli = Obj("HeliManager", 0, 0, 0).AddComponent<HeliInstantiate2>();
		heli.heli = gunship.transform;
		heli.wayPoint1 = new[] { gunship };
		// One shared empty array stands for waypoint lists 2 to 5.
		heli.wayPoint2 = heli.wayPoint3 = heli.wayPoint4 = heli.wayPoint5 = new GameObject[0];
		heli.HeliSpawn = new[] { Obj("HeliSpawn0", -25, 15, 45), Obj("HeliSpawn1", 0, 15, 55), Obj("HeliSpawn2", 25, 15, 45) };
		heli.heliStartPosition = new[] { gunship.transform };
		// The gun position and the bullet position are the same child object.
		heli.heliGunPos = heli.bulletPosition = Obj("heliGunPos", 0, -1.5f, 3.5f, gunship);
		heli.bullet = heliBullet;
		heli.bulletSpeed = 20;
		heli.gameManager_var = game;
		heli.Player = player;

		// One watcher object holds chec, check, ActivatePlayerFire and PlayerFire.
		GameObject watcher = Obj("HeliWatch", 0, 0, 0);
		watcher.AddComponent<chec>().heli = heli;
		check counter = watcher.AddComponent<check>();
		counter.heli = gunship;
		counter.currentLevel = level;
		ActivatePlayerFire fire = watcher.AddComponent<ActivatePlayerFire>();
		fire.Heli1 = gunship;
		fire.FPS1 = player;
		fire.EnemyLevel2 = level;
		fire.palyerFire = watcher.AddComponent<PlayerFire>();
	}

	static void Level2()
	{
		GameManager game = Player();

		cameraparachute intro = Obj("Intro", 0, 0, 0).AddComponent<cameraparachute>();
		intro.CameraPlayer = game.gameObject;
		intro.CameraParachute = Obj("ParachuteCamera", 0, 55, 10);
		intro.CameraParachute.AddComponent<Camera>();
		intro.marine = Obj("marine", 0, 50, 20);
		// Unlike the enemies, the marine falls under gravity.
		Body(intro.marine, true);
		Clips(intro.marine, 1, "Jump_Up0");
		intro.Parachute = Obj("Parachute", 0, 2, 0, intro.marine);

		GameObject transport = Obj("TransportHeli", 30, 40, 80);
		transport.AddComponent<AudioSource>();
		transport.AddComponent<HeliMainWing>().topfan = Obj("topfan", 0, 1.5f, 0, transport);
		HeliAI arrive = transport.AddComponent<HeliAI>();
		// The arrive, depart and drop scripts all start disabled. HeliScriptInvoke holds
		// references to each of them.
		arrive.enabled = false;
		arrive.target = Obj("heliLanding", 0, 6, 30).transform;
		arrive.verticalDistance = 2;
		arrive.maxMovementSpeed = 30;
		HeliAIReturn depart = transport.AddComponent<HeliAIReturn>();
		depart.enabled = false;
		depart.target = Obj("heliAway", -60, 30, 120).transform;
		depart.verticalDistance = 5;
		depart.maxMovementSpeed = 10;
		HeliEnemyInstantiate drop = transport.AddComponent<HeliEnemyInstantiate>();
		drop.enabled = false;
		// Filled before its fields are set, so the prefab placeholders that Fill gives Enemy1 and
		// Enemy2 are replaced below.
		HeliScriptInvoke invoke = Fill(transport.AddComponent<HeliScriptInvoke>());
		Obj("ins", 0, -1, 0, transport);
		drop.sittingEnemy = Enemy(EngineHost.Prefab("sittingEnemy"), "HeliSittingEnemy");
		drop.enemy1 = Enemy(EngineHost.Prefab("enemy1"), "HeliStandingEnemy");
		drop.enemy2 = Enemy(EngineHost.Prefab("enemy2"), "HeliStandingEnemy");
		drop.enemy3 = Enemy(EngineHost.Prefab("enemy3"), "HeliStandingEnemy");
		invoke.ArrivingScript = arrive;
		invoke.DepartingScript = depart;
		invoke.heliEnemyInstantiation = drop;
		invoke.Enemy1 = Enemy(Obj("Enemy1", -4, 1, 12), "Enemy1");
		invoke.Enemy2 = Enemy(Obj("Enemy2", 4, 1, 12), "Enemy2");
		HeliSoldierAI[] jumpers = new HeliSoldierAI[4];
		for (int i = 0; i < 4; i++)
		{
			// Four soldiers at x -12, -10, -8 and -6. The first is tagged as the sitting enemy and
			// the rest as standing.
			GameObject soldier = Enemy(Obj("HeliSoldier" + i, -12 + 2 * i, 1, 35), i == 0 ? "HeliSittingEnemy" : "HeliStandingEnemy");
			jumpers[i] = Arm(soldier.AddComponent<HeliSoldierAI>(), game, 8, 0.2f, SoldierBullet());
			jumpers[i].enabled = false;
		}
		invoke.heliSittingEnemyScriptOn = jumpers[0];
		invoke.heliStandingEnemy1ScriptOn = jumpers[1];
		invoke.heliStandingEnemy2ScriptOn = jumpers[2];
		invoke.heliStandingEnemy3ScriptOn = jumpers[3];

		bullet rocket = game.rlRocket.GetComponent<bullet>();
		string[] tags = { "Drum1", "Drum2", "Drum3", "TankBody", "Building", "PatrolEnemy", "Heli_Enemy", "f16first", "car", "truck", "factory_explode" };
		for (int i = 0; i < tags.Length; i++)
		{
			// The eleven targets lie on a radius-30 arc around the origin, 0.25 rad apart. i = 5
			// gives (0, 1.3, 30), and i = 0 at -1.25 rad gives about (-28.5, 1.3, 9.5).
			double angle = (i - 5) * 0.25;
			GameObject target = Obj(tags[i], (float)(30 * Math.Sin(angle)), 1.3f, (float)(30 * Math.Cos(angle)), null, tags[i]);
			Box<BoxCollider>(target, 2, 2, 2);
			Clips(target, 1, "Daying_on_back");
		}
		// Each target's name matches its tag, so Find returns the drums just built.
		rocket.drums1 = GameObject.Find("Drum1");
		rocket.drums2 = GameObject.Find("Drum2");
		rocket.drums3 = GameObject.Find("Drum3");

		GameObject barrelObject = Obj("barrel", -30, 0.5f, -10);
		Box<BoxCollider>(barrelObject, 1, 1, 1);
		barrelObject.AddComponent<barrel>();
		// Box returns the collider, so .gameObject hands the brick object on to Body.
		Body(Box<BoxCollider>(Obj("brick", -28.5f, 0.5f, -10, null, "brick"), 1, 1, 1).gameObject, false);
		Enemy(Obj("BarrelEnemy", -30, 0.5f, -8), "Enemy1");
	}
}
