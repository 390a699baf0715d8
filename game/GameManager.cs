/*
 * Runs the player's side of play: weapon switching and firing, the immediate-mode HUD, the pause
 * and game-over screens, and hit handling. Start resets static state and PlayerPrefs flags and
 * loads textures. OnGUI then cycles weapons through point, draws the HUD and calls
 * DrawGamePlayGUI, whose fire button calls BulletFire. BulletFire spends ammo and calls
 * OnColliderHit or OnColliderRocket, which raycast from the screen centre into the shared hit
 * field and dispatch by tag to the Hit methods that raise score and the "TotalKills" pref. Health
 * comes from the static MAX_HEALTH through currentHealth, and at zero OnGUI calls OnDeath on every
 * pass.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[RequireComponent(typeof(CharacterController))]
[System.Serializable]

public class GameManager: MonoBehaviour
{
	public GameObject prefebFireEffect;
	/// <summary>
	/// Rocket prefab spawned at rocketPos both by the launcher branch of BulletFire and by the "z"
	/// key in Update.
	/// </summary>
	public Rigidbody rlRocket;
	public Transform rocketPos;
	
	public Texture blood;
	
	public Texture bloodBack;
	
	public Enemy_Instantiate2 Enemies;
	
	/// <summary>
	/// Set true by OnColliderHit and OnColliderRocket on every shot, hit or miss, and never cleared
	/// in this class.
	/// </summary>
	public static bool isPlayeAttack;
	
	/// <summary>
	/// Raised only by HitEnemy1 and HitTopEnemy, so it counts fewer kills than score does.
	/// </summary>
	public int kill;
	
	public GameObject prefebTerrain;	//terrain
	public GameObject GunMachine;
	public GameObject Gun1;
	public GameObject standardCross;
	public GameObject standard;
	public GameObject redCross;
	/// <summary>
	/// Holds the most recent hit effect spawned by a Hit method; each hit overwrites it, and each
	/// effect is destroyed after 0.25 s.
	/// </summary>
	GameObject fireEffect;
	GameObject enemyRegdoll;
	public GameObject heliAudio;
	public GameObject explosion;
	public GameObject waterEffect;
	public GameObject waterEffect1;
	public GameObject woodEffect;
	public GameObject metalEffect;
	public GameObject concreteEffect;
	public GameObject expolsionEffect;
	public GameObject rag;
	public GameObject ragheli;
	public GameObject ContainerEffect;
	public Texture texture;
	public GameObject drumExplosionEffect;
	public GameObject drumFireEffect;
	public GameObject smoke;
	public GameObject enemyHeliSmoke;
	public Material otherSkybox;
	
	/// <summary>
	/// Weapon flags set by the switch buttons in OnGUI: index1 selects GunMachine with
	/// playerGunBurst, index selects Gun1 with playerGunBurst1, and index2 selects the launcher.
	/// The cycle 0→1→2→0 leaves exactly one of them true.
	/// </summary>
	public bool index = false;
	public bool index2 = false;
	Vector2 touchDeltaPosition = default(Vector2);
	/// <summary>
	/// Rounds left in the index1 gun's magazine; ReloadWeapon refills it to 30.
	/// </summary>
	int playerGunBurst = 30;
	int playerGunBurst1 = 30;
	/// <summary>
	/// Whole-second time before which neither gun fires and the scope cannot toggle. Both reloads
	/// set it to (int)(Time.time + 4), so the wait lasts 3 to 4 s. For example, a reload at 10.7 s
	/// gives 14, a wait of 3.3 s.
	/// </summary>
	int timeReload;
	int timeReloadM4;
	/// <summary>
	/// Throttles the empty-gun sound; BulletFire sets it to the truncated Time.time + 1. For
	/// example, at 12.4 s it becomes 13, so the next click comes no sooner than 0.6 s later.
	/// </summary>
	int DFireTime;
	/// <summary>
	/// Spare magazines. Shots need countReload &gt;= 0, but a reload needs &gt; 0, so starting from
	/// 1 the gun gets 30 rounds, one automatic reload to 0, then 30 more. After those 60 rounds
	/// playerGunBurst stays 0 and firing stops.
	/// </summary>
	int countReload = 1;
	int countReload1 = 1;
	
	/// <summary>
	/// Fixed 1000 set in Start; DrawGamePlayGUI compares MAX_HEALTH with it to tell whether health
	/// has changed yet.
	/// </summary>
	int INITIAL_HEALTH;
	/// <summary>
	/// Despite its name, this is read as the live health on a 0–1000 scale. Nothing in this class
	/// lowers it, but as a public static it can be written from elsewhere. Update shows smoke at
	/// 300 or below.
	/// </summary>
	public static float MAX_HEALTH;
	public int[] enemyPower;
	public bool enable = true;
	/// <summary>
	/// Shared raycast result. OnColliderHit, OnColliderRocket and Update's crosshair check all
	/// write it, while the Hit methods and DrumFire read it, so those readers see the most recent
	/// raycast.
	/// </summary>
	public RaycastHit hit;
	/// <summary>
	/// True while a rocket is loaded; a rocket launch clears it and setRocket_Flag sets it again.
	/// </summary>
	bool RocketFire_bool = true;
	/// <summary>
	/// Latch for the rocket fire button so that a held press launches once. Any pass with the
	/// button pressed clears it. boo sets it again 1.5 s after a rocket reload, and switching to
	/// the launcher also sets it.
	/// </summary>
	bool RocketFire_bool1 = true;
	
	public AnimationClip DieAnim;
	public AnimationClip DieAnimSquat;
	public AnimationClip DieAnimRG;
	public AudioClip waterSound;
	public AudioClip buttonClick;
	public bool isAnimPlaying1;
	public bool isAnimPlaying2;
	public bool isAnimPlayingRG;
	public bool enemyHit;
	
	/// <summary>
	/// Scope state toggled in DrawGamePlayGUI. While it is true the camera zooms to a field of view
	/// of 10 and OnGUI hides the centre crosshair.
	/// </summary>
	public static bool isSnipper;
	
	public static bool isPause;
	bool isReloadSec;
	bool istexFire = true;
	
	public GameObject RocketGun;
	
	public bool playerDead;
	public AudioClip ReloadSound;
	public AudioClip ReloadSoundM4;
	public AudioClip FireSound;
	/// <summary>
	/// Rockets launched through the fire button. BulletFire allows a launch only while count &lt;=
	/// 2, so there are three launches in all (count 0, 1, 2).
	/// </summary>
	public int count;
	public AudioClip playerBurstSound;
	public AudioClip metalSound;
	public AudioClip RocketReload;
	public AudioClip weaponchange;
	public AudioClip rocketexpo;
	public AudioClip Rocketlanc;
	public AudioClip woodSound;
	public AudioClip shellSound;
	public AudioClip playerGotHit;
	
	
	public AudioClip hit1EnemyDownSound;
	public AudioClip hit2GoodShotCommanderSound;
	public AudioClip hit3WellDoneSound;
	public AudioClip hit4TheActionsHereSound;
	public AudioClip hit5TheyWontGetAwaySound;
	
	public Transform flamePos;
	public GameObject flame;
	/// <summary>
	/// Captured once in Start, so every layout below keeps the resolution from that moment.
	/// </summary>
	float SW;
	float SH;
	public GUISkin guiSkin;
	public Texture Scoretex;
	public Texture AmmoTex;
	public Texture bestTex;
	Texture texsnipperPointer;
	public Texture level1tex;
	public Texture texPause;
	Texture texFire;
	Texture texSnipper;
	Texture targetPointer;
	public Texture GameOver;
	Texture clockBG;
	Texture clockFG;
	
	public Texture Paused;
	Texture texBG;
	public Texture Switch;
	public Texture Switch1;
	public Texture Switch2;
	float clockFGMaxWidth;
	/// <summary>
	/// Starts at 100 in Start, where the bar scales by /100. Once MAX_HEALTH differs from
	/// INITIAL_HEALTH, DrawGamePlayGUI overwrites it with MAX_HEALTH on the 0–1000 scale. OnGUI
	/// treats &lt;= 0 as death.
	/// </summary>
	float currentHealth;
	bool[] levelScreenFlagss = new bool[4];
	
	int btnHealthX;
	int btnHealthY;
	
	int btnHealthWidth;
	int btnHealthHeight;
	
	public int WEAPON_GUN = 1;
	public int SelWeapon = 1;
	/// <summary>
	/// Hit area of the fire button in input coordinates, built in Start.
	/// </summary>
	Rect rectFire;

	public static int score;
	public static int bestScore;
	public int heliEnemyHealth;
	public bool index1 = true;

	public GameObject Player_Gun;
	
	public CharacterController character;
	float cameraShakeFactor = .2f;
	public bool PlayerAudio;
	public RadarScript RadarScript;
	/// <summary>
	/// Toggled only by LateUpdate, based on m_LastFrameShot.
	/// </summary>
	public Renderer muzzleFlash;
	/// <summary>
	/// Starts at -10 so it cannot equal Time.frameCount - 1 on the first frames, which keeps the muzzle
	/// flash hidden until a real shot.
	/// </summary>
	int m_LastFrameShot = -10;
	public MouseLock Script;
	public CameraRotation rotationScript;
	public Transform cameraPos;
	/// <summary>
	/// Makes OnDeath write the "GameOver" pref only on its first call, because OnDeath runs on
	/// every GUI pass after death.
	/// </summary>
	public bool isDeathAds = true;
	/// <summary>
	/// Set by the pause button; Update turns it into a single write of the "Pause" pref and clears
	/// it.
	/// </summary>
	bool isAdsPause;
	/// <summary>
	/// Shown weapon: 0 is Player_Gun, 1 is gun and 2 is launcher. OnGUI reasserts the matching
	/// SetActive calls on every pass.
	/// </summary>
	public int point = 0;
	public static bool cross11;
	
	public AudioClip explosionSound;

	public GameObject gun;
	
	public GameObject launcher;
	
	public bool levelClearAD;
	public bool gamePausedAD;
	
	public static bool gameOver;
	
	bool isHealthFirstSoundPlay;
	bool isHealthSecondSoundPlay;
	bool isHealthThirdSoundPlay;
	bool isHealthForthSoundPlay;
	
	/// <summary>
	/// Once set on a touch platform it is never cleared here, so the enlarged fire-button texture
	/// appears only on the first such pass.
	/// </summary>
	bool isFireButtonTexture;
	public Rigidbody GOPos;
	
	/// <summary>
	/// Static fields keep their values across scene loads, so score, bestScore, isPause, gameOver
	/// and MAX_HEALTH are reset here for each new run or reload. The layout values are derived from
	/// the screen size captured at this moment.
	/// </summary>
	void Start ()
	{
		SW = Screen.width;
		SH = Screen.height;
				point = 0;
	
		score=0;
		bestScore = 0;
		
		// Resets the pref flags that pausing (through Update) and OnDeath later raise to 1.
		PlayerPrefs.SetInt("Pause",0);
    		PlayerPrefs.SetInt("GameOver",0);
    		PlayerPrefs.SetInt("LevelClear",0);
	
		// Both start hidden; OnGUI activates the object that matches point on its first pass.
		launcher.SetActive(false);
		gun.SetActive(false);
		RadarScript.enabled = true;
		muzzleFlash.enabled = false;

		// Unity's mouse and touch positions count y from the bottom, unlike GUI rects. With SH =
		// 1000, this rect spans y 100–316 from the bottom, which is 684–900 from the top, roughly
		// where the fire texture is drawn at 0.7·SH.
		rectFire = new Rect((float)(SW - 0.237 * SH),(float) (SH - 0.9 * SH), (float)(0.216 * SH), (float)(0.216 * SH));

		// Must run before clockFG.width is read on the next line.
		loadResources();
		clockFGMaxWidth = clockFG.width;
		currentHealth = 100;

		// Health bar geometry scales with screen height. With SH = 720 it is 239 by 45 pixels at x
		// 93, y 7 after int truncation.
		btnHealthWidth = (int)(0.332 * SH);
		btnHealthHeight = (int)(0.063 * SH);
		btnHealthX = (int)(0.13 * SH);
		btnHealthY = (int)(0.011 * SH);

		guiSkin.customStyles[0].fontSize = (int)(0.032 * SH);
		guiSkin.customStyles[1].fontSize = (int)(0.052 * SH);
		// OnGUI resets style 2 to Screen.width / 40 on every pass, so this value is soon replaced.
		guiSkin.customStyles[2].fontSize = (int)(0.02 * SW);

		isPause = false;
		gameOver = false;

		MAX_HEALTH = 1000;
		this.INITIAL_HEALTH = 1000;
		
		// Only the exact strings "True" and "False" act; any other value leaves music and listener
		// volume as they are.
		if(PlayerPrefs.GetString("MusicOn") == "True")
		{
			this.audio.Play();
		}
		if(PlayerPrefs.GetString("MusicOn") == "False")
		{
			this.audio.Stop();
		}

		if(PlayerPrefs.GetString("SoundOn") =="True")
		{
			AudioListener.volume = 1f;
		}
		if(PlayerPrefs.GetString("SoundOn") =="False")
		{
			AudioListener.volume = 0;
		}
		
		// The helicopter audio object is active only when "SoundOn" is exactly "True".
		heliAudio.SetActive(PlayerPrefs.GetString("SoundOn") =="True");
	}
	
	/// <summary>
	/// Resources.Load returns null for a missing path, so a missing asset shows up later where the
	/// texture is used, such as clockFG.width in Start.
	/// </summary>
	public virtual void loadResources()
	{
		texFire = (Texture)Resources.Load("fire", typeof(Texture));
		texSnipper = (Texture)Resources.Load("scop", typeof(Texture));
		
		targetPointer = (Texture)Resources.Load("texTargetPointer", typeof(Texture));
		
		clockBG = (Texture)Resources.Load("healthbar", typeof(Texture));
		clockFG = (Texture)Resources.Load("healtbar_strip", typeof(Texture));
		
		texBG = (Texture)Resources.Load("texBG", typeof(Texture));
		texsnipperPointer = (Texture)Resources.Load("scope", typeof(Texture));
	}
	
	/// <summary>
	/// Shows the muzzle flash only in the frame after the one recorded by BulletFire, which runs from
	/// OnGUI after this frame's LateUpdate, so each shot flashes for exactly one frame.
	/// </summary>
	public void LateUpdate()
	{
		// Make sure muzzle flash is visible only in the frame after the shot
        	if (m_LastFrameShot == Time.frameCount - 1)
           		muzzleFlash.enabled = true;
       		else
            		muzzleFlash.enabled = false;
	}
	
	/// <summary>
	/// Per-frame state that OnGUI does not handle: the kill pref mirror, crosshair colouring,
	/// low-health smoke, rocket-soldier explosions with camera shake, and the death sink.
	/// </summary>
	void Update ()
	{
		// Runs every frame, so after any frame the two prefs hold the same value.
		PlayerPrefs.SetInt("MostKills",PlayerPrefs.GetInt("TotalKills"));
		// Holding "z" spawns a rocket every frame without checking count or RocketFire_bool. This
		// rocket moves at 30 instead of 10 and lasts 3.5 s instead of 2.5 s.
		if(Input.GetKey("z"))
		{
			Rigidbody rocket;
   			rocket = (Rigidbody)Rigidbody.Instantiate(rlRocket, rocketPos.position, rocketPos.rotation);
   			rocket.velocity = rocketPos.TransformDirection(Vector3.forward * 30);
			Destroy(rocket.gameObject, 3.5f);
			RocketFire_bool = false;
			RocketGun.SetActive(false);
			launcher.animation.Play("Fire");
		}
		
		// The "Pause" pref write is done here rather than in the GUI code, so it happens once per
		// pause even though OnGUI runs several times per frame.
		if(isAdsPause)
	 	{
	 		PlayerPrefs.SetInt("Pause", 1);
	 		Debug.Log("PauseAds Show");
	 		isAdsPause = false;
	 	}
	 	
		// PlayerFire11.cross is cleared by the scope button and set again whenever the scope is
		// off. While it is true the crosshair starts as standard and turns red when the centre ray
		// hits a listed target tag. A miss leaves the standard cross showing.
		if(PlayerFire11.cross)
		{
			redCross.gameObject.SetActive(false);
		   	standardCross.gameObject.SetActive(true);
			// Uses the same viewport centre as OnColliderHit, so a red cross means a shot would
			// reach that object. This raycast also overwrites the shared hit field.
			Ray ray = Camera.main.ViewportPointToRay(new Vector3(0.5f,0.5f,0));
	         	if(Physics.Raycast(ray, out hit))
			{
		        	if(hit.transform.tag == "Enemy1")
		        	{
		         		standard.gameObject.SetActive(true);
		          		redCross.gameObject.SetActive(true);
		           		standardCross.gameObject.SetActive(false);
				}
				else if(hit.transform.tag == "Enemy2")
				{
					standard.gameObject.SetActive(true);
					redCross.gameObject.SetActive(true);
					standardCross.gameObject.SetActive(false);
				}
				else if(hit.transform.tag == "Enemy3")
				{
					standard.gameObject.SetActive(true);
					redCross.gameObject.SetActive(true);
					standardCross.gameObject.SetActive(false);
				}
				else if(hit.transform.tag == "HeliSittingEnemy")
				{
				  	redCross.gameObject.SetActive(true);
				   	standardCross.gameObject.SetActive(false);
				}
				else if(hit.transform.tag == "HeliStandingEnemy")
				{
					redCross.gameObject.SetActive(true);
					standardCross.gameObject.SetActive(false);
				}
				else if(hit.transform.tag == "Drum")
				{
					redCross.gameObject.SetActive(true);
					standardCross.gameObject.SetActive(false);
				}
				else if(hit.transform.tag == "TopEnemy")
				{
				  	standard.gameObject.SetActive(true);
				  	redCross.gameObject.SetActive(true);
				  	standardCross.gameObject.SetActive(false);
				}
				else
				{
				  	standard.gameObject.SetActive(false);
				   	redCross.gameObject.SetActive(false);
				   	standardCross.gameObject.SetActive(true);
				}
			}
		}
		else
		{
		   	redCross.gameObject.SetActive(false);
		   	standardCross.gameObject.SetActive(false);
	   	
	   	}
	   	
	   	// Smoke turns on at 300 of 1000 health or below and is never turned off here.
	   	if(MAX_HEALTH <= 300)
	   	{
		   	smoke.SetActive(true);
	   	}

	   	// Consumes the static flag at once, so each raise gives one explosion. Shake raises Player
	   	// by 0.08 every 0.1 s until StopShake at 0.7 s cancels it and sets a fixed height.
	   	if(RocketSoldierAI.isRocketFire)
	   	{
		 	explosion.gameObject.SetActive(true);
		 	explosion.gameObject.particleSystem.Play();
		 	RocketSoldierAI.isRocketFire = false;
		 	AudioSource.PlayClipAtPoint(explosionSound, this.transform.position);
		 	InvokeRepeating("Shake",0,0.1f);
		 	Invoke("StopShake", 0.7f);
		}
		
		// After death the interior is moved out of view, camera rotation stops, and the object
		// sinks at 0.2 × 0.3 = 0.06 units per second while cameraPos's local y is above 0.15.
		if(playerDead)
	      	{
	        	GameObject.Find("heliInterier").transform.localPosition = new Vector3(100,100,100);
	        	rotationScript.enabled = false;
	        	if(cameraPos.localPosition.y > 0.15f)
	        	{
	         		this.transform.Translate(new Vector3(0,-0.2f,0)*Time.deltaTime*0.3f);
	        	}
	      	}
	}
	
	/// <summary>
	/// Called from OnGUI on every pass while currentHealth &lt;= 0, so it both changes state and
	/// draws the game-over screen with immediate-mode GUI. Every line here repeats per pass unless
	/// guarded, as the "GameOver" pref write and the score update are.
	/// </summary>
	public virtual void OnDeath()
	{
		PlayerPrefs.SetInt("lead", 1);
		gameOver = true;
		if(isDeathAds)
		{
    			PlayerPrefs.SetInt("GameOver",1);
    			isDeathAds = false;
    		}
    		// bestScore is reset to 0 in Start, so the first call with a positive score keeps the
    		// higher of this run's score and the stored "bestScore". After that, score equals
    		// bestScore and the stored value stops changing.
    		if(score > bestScore){
			bestScore = score;
			PlayerPrefs.SetInt("bestScore", System.Math.Max(PlayerPrefs.GetInt("bestScore"), bestScore));
			PlayerPrefs.Save();
		}
		
		// Silences the helicopter, stops MouseLock and hides the player's gun, each repeated on
		// every pass.
		heliAudio.SetActive(false);
		Script.enabled = false;

		Player_Gun.SetActive(false);

		GUI.DrawTexture(new Rect(0.0f, 0.0f , SW, SH), texBG);

		// Style 0's font follows screen width, for example 128 at 1280 wide; the pause dialog does
		// the same.
		guiSkin.customStyles[0].fontSize = Screen.width /10;
		GUI.DrawTexture(new Rect((float)(SW * 0.1), (float)(SH * 0.13), (float)(SW * 0.8), (float)(SH * 0.8)), GameOver);
		// The two buttons sit at 38% and 56% of screen height. The first loads scene 0 and the
		// second loads scene 1.
		if(GUI.Button( new Rect((float)(SW * 0.265), (float)(SH * 0.38), (float)(SW* 0.23), (float)(SH * 0.12)), "", guiSkin.customStyles[15]))
		{
			if(PlayerPrefs.GetString("SoundOn") =="True")
			{
				this.audio.PlayOneShot(this.buttonClick, 2f);
			}
			// StartCoroutine runs Load up to its first yield, so the activity indicator starts
			// before LoadLevel in the same call.
			StartCoroutine(Load());
			Application.LoadLevel(0);
		}
		if(GUI.Button( new Rect((float)(SW * 0.265), (float)(SH * 0.56), (float)(SW* 0.23), (float)(SH * 0.12)), "", guiSkin.customStyles[16]))
		{
			if(PlayerPrefs.GetString("SoundOn") =="True")
			{
				this.audio.PlayOneShot(this.buttonClick, 2f);
			}
			StartCoroutine(Load());
			Application.LoadLevel(1);
		}
	}
	
	/// <summary>
	/// Invoked 1 s after OnGUI draws the blood overlay and ends it. OnGUI queues this on each pass
	/// while the flag is set, and the first call to fire clears the flag.
	/// </summary>
	public virtual void delayIt()
	{
		SoldierAI.isBloodDraw = false;
	}
	
	/// <summary>
	/// OnGUI runs more than once per frame (layout, repaint, input events), so everything here
	/// repeats within a frame. The order is weapon switch, ammo HUD, score, crosshair, then
	/// gameplay or pause, death and blood. Death is checked after gameplay, so a health copy made
	/// in DrawGamePlayGUI is seen on the same pass.
	/// </summary>
	public virtual void OnGUI()
	{
		// Each branch draws its own switch texture in the same spot and moves to the next weapon,
		// updating the index flags together with point.
		if(point == 0)
		{
			gun.SetActive(false);
			Player_Gun.SetActive(true);
			launcher.SetActive(false);
			if(GUI.Button(new Rect(Screen.width * 0.86f, Screen.height * 0.38f, Screen.width * 0.14f, Screen.height * 0.08f), Switch, guiSkin.customStyles[2]))
			{
				this.audio.PlayOneShot(this.weaponchange, 2f);
				point = 1;
				index = true;
				index1 = false;
			}
		}
		else if(point == 1)
		{
			gun.SetActive(true);
			Player_Gun.SetActive(false);
			launcher.SetActive(false);
			if(GUI.Button(new Rect(Screen.width * 0.86f, Screen.height * 0.38f, Screen.width * 0.14f, Screen.height * 0.08f), Switch1, guiSkin.customStyles[2]))
			{
				this.audio.PlayOneShot(this.weaponchange, 2f);
				point = 2;
				index2 = true;
				index = false;
				// Re-arms the rocket latch so the first press after switching launches.
				RocketFire_bool1 = true;
			}
		}
		else if(point == 2)
		{
			gun.SetActive(false);
			Player_Gun.SetActive(false);
			launcher.SetActive(true);
			if(GUI.Button(new Rect(Screen.width * 0.86f, Screen.height * 0.38f, Screen.width * 0.14f, Screen.height * 0.08f), Switch2, guiSkin.customStyles[2]))
			{
				this.audio.PlayOneShot(this.weaponchange, 2f);
				point = 0;
				index1 = true;
				index = false;
				index2 = false;
			}
		}
		
		// Ammo HUD as rounds left followed by spare magazines, for example "30/1" at the start.
		if(index1 == true)
		{
			GUI.DrawTexture( new Rect((float)(SW * 0.01), (float)(SH * 0.23), (float)(SW* 0.15), (float)(SH * 0.06)), AmmoTex);
			GUI.Label(new Rect((float)(SW * 0.08), (float)(SH * 0.24), (float)(SW* 0.2), (float)(SH * 0.2)), ""+playerGunBurst, guiSkin.customStyles[2]);
			GUI.Label(new Rect((float)(SW * 0.11), (float)(SH * 0.24), (float)(SW* 0.2), (float)(SH * 0.2)), "/"+countReload, guiSkin.customStyles[2]);
		}
		
		if(index == true)
		{
			GUI.DrawTexture( new Rect((float)(SW * 0.01), (float)(SH * 0.23), (float)(SW* 0.15), (float)(SH * 0.06)), AmmoTex);
			GUI.Label(new Rect((float)(SW * 0.08), (float)(SH * 0.24), (float)(SW* 0.2), (float)(SH * 0.2)), ""+playerGunBurst1, guiSkin.customStyles[2]);
			GUI.Label(new Rect((float)(SW * 0.11), (float)(SH * 0.24), (float)(SW* 0.2), (float)(SH * 0.2)), "/"+countReload1, guiSkin.customStyles[2]);
		}
		
		BreathSound();
		
		GUI.DrawTexture(new Rect(Screen.width * 0.65f, Screen.height * 0.03f, Screen.width * 0.06f, Screen.height * 0.1f), bloodBack);
		
		GUI.skin = guiSkin;
		
		// Font for style 2 is Screen.width / 40, for example 32 at 1280 wide, and overrides
		// Start's value.
		guiSkin.customStyles[2].fontSize= Screen.width/40;
		
		GUI.DrawTexture(new Rect((float)(SW * 0.01), (float)(SH * 0.09), (float)(SW* 0.15), (float)(SH * 0.06)), Scoretex);
		GUI.Label(new Rect((float)(SW * 0.08), (float)(SH * 0.094), (float)(SW* 0.2), (float)(SH * 0.06)), ""+score, guiSkin.customStyles[1]);
		
		GUI.DrawTexture(new Rect((float)(SW * 0.01), (float)(SH * 0.16), (float)(SW* 0.14), (float)(SH * 0.06)), bestTex);
		// Reads the stored pref on every pass, so it shows the saved best rather than the static
		// bestScore.
		GUI.Label(new Rect((float)(SW * 0.08), (float)(SH * 0.166), (float)(SW* 0.2), (float)(SH * 0.06)), ""+PlayerPrefs.GetInt("bestScore"), guiSkin.customStyles[1]);

		// The pointer is drawn at half size, offset by width / 3.7 and height / 3.4. A 128-pixel
		// texture is drawn 64 wide, starting 34.6 pixels left of the screen centre.
		if( currentHealth > 0 && isSnipper == false )
		  	GUI.DrawTexture( new Rect(SW / 2 - targetPointer.width / 3.7f, SH / 2 - targetPointer.height / 3.4f, targetPointer.width / 2, targetPointer.height / 2), targetPointer );
		
		if( isPause == false && currentHealth > 0 )
		  	DrawGamePlayGUI();
		
		if( isPause == true && currentHealth > 0 )
		{
		  	heliAudio.SetActive(false);
		  	DrawPauseDialog();
		}
		
		// currentHealth changes only in DrawGamePlayGUI, so death is detected from the value
		// copied there.
		if(currentHealth <= 0)
		{
			playerDead = true;
			OnDeath();
		}
		
		// SoldierAI.isBloodDraw is a static flag; the overlay stays up until delayIt clears it.
		if(SoldierAI.isBloodDraw)
		{
			GUI.DrawTexture(new Rect(Screen.width *0.65f, Screen.height * 0.03f, Screen.width * 0.06f, Screen.height * 0.1f), blood);
			Invoke("delayIt",1);
		}
	}
	
	/// <summary>
	/// Pause screen with three buttons: menu (scene 0), resume, and restart of the current scene.
	/// Pausing muted AudioListener, so each button sets the volume back to 1.
	/// </summary>
	public virtual void DrawPauseDialog()
	{
		guiSkin.horizontalSlider.fixedWidth = btnHealthWidth;
		guiSkin.horizontalSlider.fixedHeight = btnHealthHeight;
		guiSkin.horizontalSliderThumb.fixedWidth = (float)(btnHealthWidth*0.1);
		guiSkin.horizontalSliderThumb.fixedHeight = btnHealthHeight;
		
		guiSkin.customStyles[0].fontSize = Screen.width /10;
		GUI.DrawTexture(new Rect(SW * 0.1f, SH * 0.13f,SW * 0.8f, SH * 0.8f) , Paused);
		if(GUI.Button(new Rect(SW*0.265f,SH*0.38f,SW*0.23f,SH * 0.12f), "", guiSkin.customStyles[12]))
		{
			AudioListener.volume = 1f;
		 	if( PlayerPrefs.GetString("SoundOn") == "True" )
			{
		 		this.audio.PlayOneShot(this.buttonClick, 2f);
		   		
		 	}
		 	StartCoroutine(Load());
		 	Application.LoadLevel(0);

		}
		if(GUI.Button(new Rect(SW*0.265f,SH*0.53f,SW*0.23f,SH * 0.12f), "", guiSkin.customStyles[13]))
		{
			if( PlayerPrefs.GetString("SoundOn") == "True" )
			{
				this.audio.PlayOneShot(this.buttonClick, 2f);
			}
			isPause = false;
			AudioListener.volume = 1f;
			RadarScript.enabled = true;
		}
		
		if(GUI.Button(new Rect(SW*0.265f,SH*0.68f,SW*0.23f,SH * 0.12f), "", guiSkin.customStyles[14]))
		{
		 	AudioListener.volume = 1f;
		 	if( PlayerPrefs.GetString("SoundOn") == "True" )
			 {
			 	this.audio.PlayOneShot(this.buttonClick, 2f);
			 }
			 
		 	StartCoroutine(Load());
		 	// Reloads the current scene, so Start runs again and resets the statics.
		 	Application.LoadLevel(Application.loadedLevel);
		}
	}
	
	public virtual void BreathSound()
	{
	}

	/// <summary>
	/// Draws the health bar, the scope toggle for the index1 gun, fire input for the selected
	/// weapon, and the pause button. OnGUI calls it only while the game is unpaused and
	/// currentHealth &gt; 0.
	/// </summary>
	public virtual void DrawGamePlayGUI()
	{
		float healthPos;
		
		// Bar width is health / 100 on the starting scale and MAX_HEALTH / 1000 afterwards. With
		// btnHealthWidth 239, full health gives 239 / 1.2 ≈ 199 on both scales, and MAX_HEALTH 600
		// gives 0.6 × 239 / 1.2 ≈ 119.5.
		if(MAX_HEALTH == INITIAL_HEALTH)
			healthPos = currentHealth / 100 * btnHealthWidth / 1.2f;
		else
		{
			currentHealth = MAX_HEALTH;
			healthPos = (currentHealth / INITIAL_HEALTH) * btnHealthWidth / 1.2f;
		}
		// The strip's y is btnHealthY × 6.6 and its height is −0.6 × btnHealthHeight; with 7 and
		// 45 that gives y 46.2 and height −27. clockBG is drawn next, so it lies over the strip.
		GUI.DrawTexture(new Rect(SH * 0.18f, (btnHealthY + btnHealthY*5.6f), healthPos, btnHealthHeight - btnHealthHeight*1.6f), clockFG);
		
		GUI.DrawTexture(new Rect(btnHealthX, btnHealthY, btnHealthWidth, btnHealthHeight), clockBG);
		
		if(index1 == true)
		{
				if(GUI.Button(new Rect((float)(SW - 0.146 * SH), SH * 0.55f, (float)(0.128 * SH), (float)(0.128 * SH)), texSnipper, guiSkin.customStyles[0]))
				{
					// Any press clears PlayerFire11.cross, but the scope toggles only once the
					// reload wait has passed.
					PlayerFire11.cross = false;
			  		if( Time.time > this.timeReload )
					{
			   			isSnipper = !isSnipper;
			  		}
		 		}
				
				if( isPause || currentHealth <= 0 )
					return;
				
				if(isSnipper == true)
				{
					enable = false;
					// GetComponent<Camera> reads the Camera on this same object.
					GetComponent<Camera>().fieldOfView = 10f;
		   			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), texsnipperPointer, ScaleMode.StretchToFill);
		   			GUI.DrawTexture(new Rect((float)(SW - 0.146 * SH), (float)(SH * 0.55), (float)(0.128 * SH), (float)(0.128 * SH)), texSnipper);
		
		  		}
		  		else
		   		{
		   			enable = true;
		    			PlayerFire11.cross = true;
		    			GetComponent<Camera>().fieldOfView =40f;
		    		}
		}
		
		// Gun fire input. BulletFire is called on every pass while the button is held, and the
		// rate of fire is limited inside BulletFire by the gun's fire animation.
		if(index || index1)
			{
				int i;
				// Mouse input is used only in the Windows editor; every other platform reads
				// touches.
				if(Application.platform == RuntimePlatform.WindowsEditor)
				{
		  			if( rectFire.Contains( Input.mousePosition ) && Input.GetMouseButton(0) )
					{
		   				GUI.DrawTexture( new Rect((float)(SW - 0.237 * SH) - 5, (float)(SH * 0.7) - 5, (float)(0.236 * SH), (float)(0.236 * SH)), texFire );
		   				BulletFire();
				   	}
				  	else
				   	{
				   		GUI.DrawTexture( new Rect((float)(SW - 0.237 * SH), (float)(SH * 0.7), (float)(0.216 * SH), (float)(0.216 * SH)), texFire );
				   	}
				}
				else
				{
					// Each touch inside rectFire makes its own BulletFire call.
					for (i = 0; i < Input.touchCount;i++)
					{
		  				if( rectFire.Contains( Input.GetTouch(i).position ) && Input.touchCount > 0 )
			   			{
			  	 			BulletFire();
			   			}
				   	}
				  	
				  	if(isFireButtonTexture == false)
				   	{
				   		isFireButtonTexture = true;
				   		GUI.DrawTexture( new Rect((float)(SW - 0.237 * SH) - 5, (float)(SH * 0.7) - 5, (float)(0.236 * SH), (float)(0.236 * SH)), texFire );
				   	}
				   	else
				   	{
				   		GUI.DrawTexture( new Rect((float)(SW - 0.237 * SH), (float)(SH * 0.7), (float)(0.216 * SH), (float)(0.216 * SH)), texFire );
				   	}
				}
			}

			// Rocket input goes through the RocketFire_bool1 latch, so a held press calls
			// BulletFire once.
			if(index2)
			{
				int i;
				if(Application.platform == RuntimePlatform.WindowsEditor)
				{
		  			if( rectFire.Contains( Input.mousePosition ) && Input.GetMouseButton(0) )
					{
		   				GUI.DrawTexture( new Rect((float)(SW - 0.237 * SH) - 5, (float)(SH * 0.7) - 5, (float)(0.236 * SH), (float)(0.236 * SH)), texFire );
						if(RocketFire_bool1)
						{
							BulletFire();
						}
					RocketFire_bool1 = false;
				   	}
				  	else
				   	{
				   		GUI.DrawTexture( new Rect((float)(SW - 0.237 * SH), (float)(SH * 0.7), (float)(0.216 * SH), (float)(0.216 * SH)), texFire );
				   	}
				}
				else
				{
					for (i = 0; i < Input.touchCount;i++)
					{
		  				if( rectFire.Contains( Input.GetTouch(i).position ) && Input.touchCount > 0 )
			   			{
			   				if(RocketFire_bool1)
							{
								BulletFire();
							}
							RocketFire_bool1 = false;
			  	 			
			   			}
				   	}
				   	
				  	if(isFireButtonTexture == false)
				   	{
				   		isFireButtonTexture = true;
				   		GUI.DrawTexture( new Rect((float)(SW - 0.237 * SH) - 5, (float)(SH * 0.7) - 5, (float)(0.236 * SH), (float)(0.236 * SH)), texFire );
				   	}
				   	else
				   	{
				   		GUI.DrawTexture( new Rect((float)(SW - 0.237 * SH), (float)(SH * 0.7), (float)(0.216 * SH), (float)(0.216 * SH)), texFire );
				   	}
				}
			}
			
		// Pause comes from the button or Escape. It mutes audio, stops the radar and sets
		// isAdsPause for Update.
		if(GUI.Button(new Rect((float)(SW * 0.01), (float)(SH * 0.01), (float)(0.108 * SH), (float)(0.108 * SH)), texPause, guiSkin.customStyles[0]) || Input.GetKeyDown(KeyCode.Escape))
		{
			if(PlayerPrefs.GetString("SoundOn") =="True")
			{
		   		this.audio.PlayOneShot(this.buttonClick, 2f);
		  	}
			
			isPause = true;
			isAdsPause = true;
			AudioListener.volume = 0;
			RadarScript.enabled = false;
		}
	}
	
	/// <summary>
	/// The switch keeps only one of index1, index and index2 true, so only one branch acts per
	/// call.
	/// </summary>
	public virtual void BulletFire()
	{
		const string ANIM_MACHINE_FIRE = "StandingFire";
		if(index1 == true)
		 {
	
		  	// A shot needs the reload wait to have passed, a round left and the fire animation to
		  	// have finished. The last condition sets the rate of fire to one shot per StandingFire
		  	// play.
		  	if( Time.time > this.timeReload && countReload >= 0 && playerGunBurst > 0 && GunMachine.animation.isPlaying == false)
		  	{
				// Shows the muzzle flash in LateUpdate of the next frame.
				m_LastFrameShot = Time.frameCount;
				AudioSource.PlayClipAtPoint(FireSound, this.transform.position);
				this.audio.PlayOneShot(shellSound, 1f);
		   		// Flame prefab shown at the muzzle point for 0.02 s.
		   		GameObject fireBullet = (GameObject)Instantiate(flame, flamePos.transform.position, flamePos.transform.rotation);
				Destroy(fireBullet, 0.02f);
		   		GunMachine.animation.Play(ANIM_MACHINE_FIRE);
		   	
		   		if(playerGunBurst > 0 )
		   		playerGunBurst--;
		   	
		   		// Firing the last round starts the reload at once if a spare magazine is left.
		   		// With 1 spare, the 30th shot reloads and the 60th does not.
		   		if(Time.time > this.timeReload && playerGunBurst <= 0 && countReload > 0)
		   		{
		     			ReloadWeapon();
		     			
		   		}
		   		OnColliderHit();
		  	}
		  	if(playerGunBurst <= 0)
		   	{
		   		if(Time.time > DFireTime)
		   		{
		   			DFireTime = (int)(Time.time + 1);
		     			AudioSource.PlayClipAtPoint(playerBurstSound, transform.position);
		   		}
		   	}
		 }
		 
		 // Same rules as the index1 branch but using Gun1, playerGunBurst1, countReload1 and
		 // ReloadWeapo, and without the flame prefab.
		 if(index == true)
		{
			const string ANIM_AUTO_FIRE = "Fire";
		  	if( Time.time > this.timeReload && countReload1 >= 0 && playerGunBurst1 > 0 && Gun1.animation.isPlaying == false)
		  	{
				m_LastFrameShot = Time.frameCount;
				
				AudioSource.PlayClipAtPoint(FireSound, this.transform.position);
				this.audio.PlayOneShot(shellSound, 1f);
		   		
		   		
		   		Gun1.animation.Play(ANIM_AUTO_FIRE);
		   		if(playerGunBurst1 > 0 )
		   		playerGunBurst1-- ;
		   	
		   		if(Time.time > this.timeReload && playerGunBurst1 <= 0 && countReload1 > 0)
		   		{
		     			ReloadWeapo();
		     			
		   		}
		   		OnColliderHit();
		  	}
		  	if(playerGunBurst1 <= 0)
		   	{
		   		if(Time.time > DFireTime)
		   		{
		   			DFireTime = (int)(Time.time + 1);
		     			AudioSource.PlayClipAtPoint(playerBurstSound, transform.position);
		   		}
		   	}
		}
		
		 // Each call with count <= 2 queues setRocket_Flag after 2.5 s, including a call where no
		 // rocket was loaded. After the third launch count is 3, so no further reload is queued.
		 if(index2)
			{
				if(count <= 2 && RocketFire_bool)
				{
					Rigidbody rocket;
		  			// Damage comes from the OnColliderRocket raycast made in the same call, at the
		  			// moment of firing. The rigidbody is destroyed after 2.5 s.
		  			rocket = (Rigidbody)Rigidbody.Instantiate(rlRocket, rocketPos.position, Quaternion.identity);
		  			rocket.velocity = rocketPos.TransformDirection(Vector3.forward * 10);
					Destroy(rocket.gameObject, 2.5f);
					RocketFire_bool = false;
					this.audio.PlayOneShot(Rocketlanc, 2f);
					RocketGun.SetActive(false);
					OnColliderRocket();
					launcher.animation.Play("Fire");
					count++;
				}
				if(count <= 2)
				Invoke("setRocket_Flag", 2.5f);
			}
	}
	
	/// <summary>
	/// Reloads the launcher: sound, loaded flag, visible rocket and reload animation. boo re-arms
	/// the button 1.5 s later, so launches are at least 2.5 + 1.5 = 4 s apart.
	/// </summary>
	public virtual void setRocket_Flag()
	{
		this.audio.PlayOneShot(RocketReload, 2f);
		RocketFire_bool = true;
		RocketGun.SetActive(true);
		launcher.animation.Play("Reload");
		Invoke("boo",1.5f);
	}
	public virtual void boo()
	{
		RocketFire_bool1 = true;
	}

	/// <summary>
	/// Reload for the GunMachine weapon: M4 sound and animation, the 3–4 s wait, one spare magazine
	/// spent and 30 rounds restored.
	/// </summary>
	public virtual void ReloadWeapon()
	{
		AudioSource.PlayClipAtPoint(ReloadSoundM4, this.transform.position);

		GunMachine.animation.Play("StandingReloadM4");
		timeReload = (int)(Time.time+4);
		isReloadSec = true;
		countReload -- ;
		playerGunBurst = 30;
		
	}
	
	/// <summary>
	/// Same as ReloadWeapon, for Gun1 and its counters.
	/// </summary>
	public virtual void ReloadWeapo()
	{
		AudioSource.PlayClipAtPoint(ReloadSound, this.transform.position);
		Gun1.animation.Play("Reload");
		timeReload = (int)(Time.time+4);
		isReloadSec = true;
		countReload1-- ;
		playerGunBurst1 = 30;
	}
	
	/// <summary>
	/// Hitscan for both guns from the viewport centre of Camera.main. Enemy tags go to the matching
	/// Hit method, surface tags spawn an effect with a sound, and a miss returns after flagging the
	/// attack.
	/// </summary>
	public virtual void OnColliderHit()
	{		
		isPlayeAttack= true;
		Ray ray = Camera.main.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0));
		if( !Physics.Raycast(ray, out hit) )
			return;
		// Uses the collider's tag, while Update's crosshair uses hit.transform's tag. These differ
		// when the collider belongs to a child of a rigidbody.
		string tag = hit.collider.tag; // get hit gameobject tag
		if( tag == "Enemy1" )
			HitEnemy1();
		else if( tag == "Enemy2" )
			HitEnemy2();
		else if( tag == "Enemy3" )
			HitEnemy3();
		else
		if( tag == "TopEnemy" )
		   	HitTopEnemy();
		else if( tag == "HeliStandingEnemy" )
		   	HeliStandingEnemy();
		else if( tag == "HeliSittingEnemy" )
		  	HeliSittingEnemy();
		else
		{
			if(tag == "Metal")
			{
		      		GameObject metalBullet = (GameObject)Instantiate (metalEffect, hit.point, this.transform.rotation);
		      		Destroy(metalBullet, 1.0f);
				this.audio.PlayOneShot(metalSound, 2f);
		    		}
			else if(tag == "Wood")
		   	{
				GameObject woodBullet = (GameObject)Instantiate (woodEffect, hit.point, this.transform.rotation);
				Destroy(woodBullet, 1.0f);
				this.audio.PlayOneShot(woodSound, 2f);
		   	}
			else if(tag == "Concrete")
		   	{
				GameObject concreteBullet = (GameObject)Instantiate (concreteEffect, hit.point, this.transform.rotation);
				Destroy(concreteBullet, 1.0f);
		   	}
			else if(tag == "Water")
		   	{
				GameObject waterBullet = (GameObject)Instantiate (waterEffect, hit.point, this.transform.rotation);
				Destroy(waterBullet, 1.0f);
				this.audio.PlayOneShot(waterSound, 5f);
		   	}
			else if(tag == "Drum")
		    	{
				GameObject metalBullet = (GameObject)Instantiate (metalEffect, hit.point, this.transform.rotation);
				Destroy(metalBullet, 0.5f);
				GameObject drumBullet = (GameObject)Instantiate (drumExplosionEffect, hit.point, this.transform.rotation);
				Destroy(drumBullet, 0.7f);
				Destroy(hit.collider.gameObject, 0.5f);
				Invoke ("DrumFire", 0.5f);
				AudioSource.PlayClipAtPoint(explosionSound, this.transform.position);
		   	}
			else if(tag == "EnemyHeli")
			{
				GameObject metalBullet = (GameObject)Instantiate (metalEffect, hit.point, this.transform.rotation);
				Destroy(metalBullet, 1.0f);
				enemyHeliSmoke.SetActive(true);
				this.audio.PlayOneShot(metalSound, 2f);
			}
			else
			{
			print("Nothing");
			}
		}
	}
	
	/// <summary>
	/// Rocket hitscan along the same centre ray. Enemy tags usually remove the hit object after 0.1
	/// s and spawn a ragdoll at its position. Score changes only through the Hit methods called in
	/// the Enemy1, HeliSittingEnemy and Container1 branches.
	/// </summary>
	public virtual void OnColliderRocket()
	{
		isPlayeAttack= true;
		Ray ray = Camera.main.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0));
		if( !Physics.Raycast(ray, out hit) )
			return;
		string tag = hit.collider.tag; // get hit gameobject tag
		
		
		if( tag == "Enemy1" )
		{			
			HitEnemy1();
			GameObject rocketBullet = (GameObject)Instantiate (expolsionEffect, hit.point, this.transform.rotation);
			// The object removed and the ragdoll position come from the enemy the ray hit.
			GameObject enemyblast1 = hit.collider.gameObject;
			PlayerPrefs.SetInt("TotalKills", PlayerPrefs.GetInt("TotalKills") + 1);
			GameObject ragDoll = (GameObject)Instantiate (rag, enemyblast1.transform.position, this.transform.rotation);
			Destroy(enemyblast1, 0.1f);
			Destroy(rocketBullet, 1f);
			Destroy(ragDoll, 1f);
			this.audio.PlayOneShot(rocketexpo, 2f);
		}
		else if( tag == "Enemy2" )
		{
			GameObject rocketBullet1 = (GameObject)Instantiate (expolsionEffect, hit.point, this.transform.rotation);
			GameObject enemyblast2 = hit.collider.gameObject;
			PlayerPrefs.SetInt("TotalKills", PlayerPrefs.GetInt("TotalKills") + 1);
			GameObject ragDoll = (GameObject)Instantiate (rag, enemyblast2.transform.position, this.transform.rotation);
			Destroy(enemyblast2, 0.1f);
			Destroy(rocketBullet1, 1f);
			Destroy(ragDoll, 1f);
			this.audio.PlayOneShot(rocketexpo, 2f);
		}
		else if( tag == "Enemy3" )
		{
			GameObject rocketBullet2 = (GameObject)Instantiate (expolsionEffect, hit.point, this.transform.rotation);
			GameObject enemyblast3 = hit.collider.gameObject;
			PlayerPrefs.SetInt("TotalKills", PlayerPrefs.GetInt("TotalKills") + 1);
			GameObject ragDoll = (GameObject)Instantiate (rag, enemyblast3.transform.position, this.transform.rotation);
			Destroy(enemyblast3, 0.1f);
			Destroy(rocketBullet2, 1f);
			Destroy(ragDoll, 1f);
			this.audio.PlayOneShot(rocketexpo, 2f);
		}
		else if(tag == "TopEnemy")
		{
			GameObject enemyblast3 = hit.collider.gameObject;
			GameObject ragDoll = (GameObject)Instantiate (rag, enemyblast3.transform.position, this.transform.rotation);
			Destroy(enemyblast3, 0.1f);
			Destroy(ragDoll, 1f);
		}
		else if(tag == "HeliStandingEnemy")
		{
			
			GameObject rocketBullet4 = (GameObject)Instantiate (expolsionEffect, hit.point, this.transform.rotation);
			GameObject enemyblast3 = hit.collider.gameObject;
			GameObject ragDoll = (GameObject)Instantiate (ragheli, enemyblast3.transform.position, this.transform.rotation);
			PlayerPrefs.SetInt("TotalKills", PlayerPrefs.GetInt("TotalKills") + 1);
			Destroy(ragDoll, 0.5f);
			Destroy(enemyblast3, 0.5f);
			
			this.audio.PlayOneShot(rocketexpo, 2f);
		}
		else if( tag == "HeliSittingEnemy" )
		  	HeliSittingEnemy();
		else
		{
			if(tag == "Metal")
			{
		      		GameObject metalBullet = (GameObject)Instantiate (expolsionEffect, hit.point, this.transform.rotation);
				Destroy(metalBullet, 1.0f);
		    	}
		     	else if(tag == "Container")
		   	{
		   		GameObject containerBullet = (GameObject)Instantiate (expolsionEffect, hit.point, this.transform.rotation);
		   		// Needs an active object named "E5_Enemy" in the scene, because GameObject.Find
		   		// finds only active objects by name.
		   		GameObject enemyblast4 = GameObject.Find("E5_Enemy");
		   		PlayerPrefs.SetInt("TotalKills", PlayerPrefs.GetInt("TotalKills") + 1);
				GameObject ragDoll = (GameObject)Instantiate (rag, enemyblast4.transform.position, this.transform.rotation);
		   		Destroy(enemyblast4, 0.1f);
				Destroy(containerBullet, 0.5f);
				Destroy(ragDoll, 2f);
				
				print("223");
			}
			
			else if(tag == "Container23")
		   	{
				// Removes the enemy held in Enemy_Instantiate2.enemyIns12 whatever the ray point
				// is. A ragdoll is spawned only if that enemy is active, and this branch adds no
				// kill.
				GameObject ragDoll = null;
		   		if(Enemy_Instantiate2.enemyIns12.activeInHierarchy)
	    		{
	    	ragDoll = (GameObject)Instantiate (rag, Enemy_Instantiate2.enemyIns12.transform.position, this.transform.rotation);
	    		}
	    	Destroy(Enemy_Instantiate2.enemyIns12, 0.1f);
	    	Destroy(ragDoll, 2f);
				print("22");
			}
			
			else if(tag == "Container24")
		   	{
				GameObject containerBullet5 = (GameObject)Instantiate (expolsionEffect, hit.point, this.transform.rotation);
				PlayerPrefs.SetInt("TotalKills", PlayerPrefs.GetInt("TotalKills") + 1);
				GameObject ragDoll = null;
				if(Enemy_Instantiate2.enemyIns14.activeInHierarchy)
	    		{
				ragDoll = (GameObject)Instantiate (rag, Enemy_Instantiate2.enemyIns14.transform.position, this.transform.rotation);
	    		}
		   		Destroy(containerBullet5, 1f);
				Destroy(ragDoll, 2f);
				Destroy(Enemy_Instantiate2.enemyIns14, 0.1f);
			}
			else if(tag == "Container1")
		   	{
				GameObject containerBullet2 = (GameObject)Instantiate (expolsionEffect, hit.point, this.transform.rotation);
				// Like the Container branch, but it needs an active "E4_Enemy" and then also runs
				// HitEnemy1 against the container that was hit.
				GameObject enemyblast1 = GameObject.Find("E4_Enemy");
				PlayerPrefs.SetInt("TotalKills", PlayerPrefs.GetInt("TotalKills") + 1);
				GameObject ragDoll = (GameObject)Instantiate (rag, enemyblast1.transform.position, this.transform.rotation);
				Destroy(enemyblast1, 0.1f);
				Destroy(containerBullet2, 1f);
				Destroy(ragDoll, 1f);
		   		HitEnemy1();
		   		this.audio.PlayOneShot(rocketexpo, 2f);
			}
			else if(tag == "Container2")
		   	{
				GameObject containerBullet2 = (GameObject)Instantiate (expolsionEffect, hit.point, this.transform.rotation);
				GameObject enemyblast1 = GameObject.Find("E1_Enemy");
				PlayerPrefs.SetInt("TotalKills", PlayerPrefs.GetInt("TotalKills") + 1);
				GameObject ragDoll = (GameObject)Instantiate (rag, enemyblast1.transform.position, this.transform.rotation);
				Destroy(enemyblast1, 0.1f);
				Destroy(containerBullet2, 1f);
				Destroy(ragDoll, 1f);
		   		
		   		this.audio.PlayOneShot(rocketexpo, 2f);
			}
			else if(tag == "Wood")
			{
				GameObject woodBullet = (GameObject)Instantiate (woodEffect, hit.point, this.transform.rotation);
				Destroy(woodBullet, 1.0f);
				this.audio.PlayOneShot(woodSound, 2f);
		   	}
			else if(tag == "Concrete")
		   	{
				GameObject concreteBullet = (GameObject)Instantiate (concreteEffect, hit.point, this.transform.rotation);
				Destroy(concreteBullet, 1.0f);
		   	}
			else if(tag == "Water")
		   	{
				// Rocket hits on water use waterEffect1 and louder sounds than bullet hits.
				GameObject waterBullet = (GameObject)Instantiate (waterEffect1, hit.point, this.transform.rotation);
				Destroy(waterBullet, 1.0f);
				this.audio.PlayOneShot(waterSound, 8f);
		   		this.audio.PlayOneShot(rocketexpo, 8f);
		   	}
			else if(tag == "Drum")
		    	{
				GameObject metalBullet = (GameObject)Instantiate (metalEffect, hit.point, this.transform.rotation);
				Destroy(metalBullet, 0.5f);
				GameObject drumBullet = (GameObject)Instantiate (drumExplosionEffect, hit.point, this.transform.rotation);
				Destroy(drumBullet, 0.7f);
				Destroy(hit.collider.gameObject, 0.5f);
				Invoke ("DrumFire", 0.5f);
				AudioSource.PlayClipAtPoint(explosionSound, this.transform.position);
		   	}
			else if(tag == "EnemyHeli")
			{
				GameObject metalBullet = (GameObject)Instantiate (metalEffect, hit.point, this.transform.rotation);
				Destroy(metalBullet, 1.0f);
				enemyHeliSmoke.SetActive(true);
				this.audio.PlayOneShot(metalSound, 2f);
			}
			else
			{
			print("Nothing");
			}
		}
	}
	
	
	
	/// <summary>
	/// StartCoroutine runs this up to the yield, so the large activity indicator starts before the
	/// caller's LoadLevel.
	/// </summary>
	public virtual IEnumerator Load()
	{
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(0f);
	}

	/// <summary>
	/// Points, kill and "TotalKills" go up only when the death clip is not already playing, so
	/// later hits on a dying enemy add only effects. Layer 2 lets the death clip override
	/// lower-layer clips, and the body is removed after 2.5 s. The hit collider's object needs an
	/// Animation with "Daying_on_belt".
	/// </summary>
	public virtual void HitEnemy1()
	{
			fireEffect = (GameObject)Instantiate(prefebFireEffect, hit.point, this.transform.rotation);
			Destroy(fireEffect, 0.25f);
			if(hit.collider.animation.IsPlaying("Daying_on_belt") == false)
			{
				score ++;
				kill ++;
			    	PlayerPrefs.SetInt("TotalKills", PlayerPrefs.GetInt("TotalKills") + 1);
			    	PlayeHitSound();		    
			}
			hit.collider.gameObject.animation["Daying_on_belt"].layer= 2;
			hit.collider.gameObject.animation.Play("Daying_on_belt");
			Destroy(hit.collider.gameObject, 2.5f);
	}
	
	
	/// <summary>
	/// Like HitEnemy1, but it leaves kill unchanged. The clip plays at 0.7 speed, about 1.43 times
	/// as long, on layer 3, and the body is removed after 1.5 s.
	/// </summary>
	public virtual void HitEnemy2()
	{
	    	fireEffect = (GameObject)Instantiate(prefebFireEffect, hit.point, this.transform.rotation);
		Destroy(fireEffect, 0.25f);
		if(hit.collider.animation.IsPlaying("Daying_squat") == false)
		{
		     	PlayerPrefs.SetInt("TotalKills", PlayerPrefs.GetInt("TotalKills") + 1);
		     	PlayeHitSound();
		     	score ++;
		}
		hit.collider.gameObject.animation["Daying_squat"].speed = 0.7f;
		hit.collider.gameObject.animation["Daying_squat"].layer= 3;
		hit.collider.gameObject.animation.Play("Daying_squat");
		Destroy(hit.collider.gameObject, 1.5f);
	}
	
	
	/// <summary>
	/// Same pattern with "MRG_Daying_squat" on layer 4.
	/// </summary>
	public virtual void HitEnemy3()
	{
	   	fireEffect = (GameObject)Instantiate(prefebFireEffect, hit.point, this.transform.rotation);
		Destroy(fireEffect, 0.25f);
		if(hit.collider.animation.IsPlaying("MRG_Daying_squat") == false){
		   	PlayeHitSound();
		   	PlayerPrefs.SetInt("TotalKills", PlayerPrefs.GetInt("TotalKills") + 1);
		   	score ++;
		   	}
		hit.collider.gameObject.animation["MRG_Daying_squat"].speed = 0.7f;
		hit.collider.gameObject.animation["MRG_Daying_squat"].layer= 4;
		hit.collider.gameObject.animation.Play("MRG_Daying_squat");
		Destroy(hit.collider.gameObject, 1.5f);
	}
	
	
	/// <summary>
	/// Same pattern with "Daying_on_back", and it also adds to kill.
	/// </summary>
	public virtual void HitTopEnemy()
	{
	   	fireEffect = (GameObject)Instantiate(prefebFireEffect, hit.point, this.transform.rotation);
		Destroy(fireEffect, 0.25f);
		
		if(hit.collider.animation.IsPlaying("Daying_on_back") == false)
		{
		     	PlayeHitSound();
		   	PlayerPrefs.SetInt("TotalKills", PlayerPrefs.GetInt("TotalKills") + 1);
		   	kill++;
		   	score ++;
		}
		hit.collider.gameObject.animation["Daying_on_back"].speed = 0.7f;
		hit.collider.gameObject.animation["Daying_on_back"].layer= 3;
		hit.collider.gameObject.animation.Play("Daying_on_back");
		Destroy(hit.collider.gameObject, 1.5f);
	}
	
	
	/// <summary>
	/// heliEnemyHealth is one counter shared by every heli enemy. Whichever heli enemy takes the
	/// fifth hit in total dies: three hits on one and two on another kill the second. A kill here
	/// is worth 3 points.
	/// </summary>
	public virtual void HeliStandingEnemy()
	{
	    	fireEffect = (GameObject)Instantiate(prefebFireEffect, hit.point, this.transform.rotation);
		Destroy(fireEffect, 0.25f);

	    	heliEnemyHealth ++;
	    
	    	if(heliEnemyHealth == 5)
	    	{
	    		if(hit.collider.animation.IsPlaying("Daying_on_belt") == false)
			{
				score += 3;
			    	PlayerPrefs.SetInt("TotalKills", PlayerPrefs.GetInt("TotalKills") + 1);
			   	PlayeHitSound();		    
			}
			hit.collider.gameObject.animation["Daying_on_belt"].layer= 2;
			hit.collider.gameObject.animation.Play("Daying_on_belt");
			Destroy(hit.collider.gameObject, 2.5f);
			heliEnemyHealth = 0;
	    	}
	}
	
	/// <summary>
	/// Shares the same five-hit counter with HeliStandingEnemy, but a kill here is worth 1 point.
	/// </summary>
	public virtual void HeliSittingEnemy()
	{
	    	fireEffect = (GameObject)Instantiate(prefebFireEffect, hit.point, this.transform.rotation);
		Destroy(fireEffect, 0.25f);
	    
	    	heliEnemyHealth ++;

	    	if(heliEnemyHealth == 5)
	    	{
		   	if(hit.collider.animation.IsPlaying("Daying_squat") == false){
		   		PlayeHitSound();
                    		PlayerPrefs.SetInt("TotalKills", PlayerPrefs.GetInt("TotalKills") + 1);
		   		score ++;
		   	}
		    	hit.collider.gameObject.animation["Daying_squat"].speed = 0.7f;
		    	hit.collider.gameObject.animation["Daying_squat"].layer= 3;
		    	hit.collider.gameObject.animation.Play("Daying_squat");
		    	Destroy(hit.collider.gameObject, 1.5f);
		    	heliEnemyHealth = 0;
	    	}
	}
	
	
	
	/// <summary>
	/// Random.Range(0, 6) returns 0–5, so 4 and 5 both pick the last clip, giving it a 2 in 6
	/// chance against 1 in 6 for each of the others.
	/// </summary>
	public virtual void PlayeHitSound()
	{
		int value = Random.Range(0,6);
		if(value == 0)
			this.audio.PlayOneShot(hit1EnemyDownSound, 1f);
		else if(value == 1)
			this.audio.PlayOneShot(hit2GoodShotCommanderSound, 1f);
		else if(value == 2)
			this.audio.PlayOneShot(hit3WellDoneSound, 1f);
		else if(value == 3)
			this.audio.PlayOneShot(hit4TheActionsHereSound, 1f);
		else
			this.audio.PlayOneShot(hit5TheyWontGetAwaySound, 1f);
	}
	
	/// <summary>
	/// Adds 0.08 to Player's local y on each call; Update's InvokeRepeating calls it every 0.1 s.
	/// </summary>
	public virtual void Shake()
	{
		float y = GameObject.Find("Player").transform.localPosition.y + 0.08f;
		Vector3 temp = GameObject.Find("Player").transform.localPosition;
		temp.y = y;
		GameObject.Find("Player").transform.localPosition = temp;
	}
	
	/// <summary>
	/// Puts the camera and interior back at fixed local positions, undoing the interior move Update
	/// makes on death.
	/// </summary>
	public virtual void CameraRepositioning()
	{
		print("Back to orignal position");
		GameObject.Find("Main Camera").transform.localPosition =  new Vector3(0, 0.9070835f, 0);
		GameObject.Find("heliInterier").transform.localPosition = new Vector3(-0.0170173f, 1.294332f, -0.1130926f);
	}
	
	/// <summary>
	/// Ends the shake by setting a constant height rather than the y from before the shake.
	/// </summary>
	public virtual void StopShake()
	{
		CancelInvoke("Shake");
		Vector3 temp = GameObject.Find("Player").transform.localPosition;
		temp.y = 0.392745f;
		GameObject.Find("Player").transform.localPosition = temp;
	}
	
	/// <summary>
	/// Plays the hit clip once, then waits until PlayerAudio, a public field, is set true again.
	/// </summary>
	public virtual void PlayerGotHit()
	{
		if(PlayerAudio)
		{
			Debug.Log("GotHit");
			this.audio.loop = false;
			this.audio.PlayOneShot(playerGotHit);
			PlayerAudio = false;
	  	}
	}
	
	/// <summary>
	/// Invoked 0.5 s after a drum hit; it uses the shared hit.point from the latest raycast at that
	/// time.
	/// </summary>
	public virtual void DrumFire()
	{
		GameObject drumBullet = (GameObject)Instantiate (drumFireEffect, hit.point, this.transform.rotation);
		Destroy(drumBullet, 1.3f);
	}
}
