/*
 * Handles a projectile's collisions by reacting to the tag of whatever it hits. OnCollisionEnter
 * runs a chain of independent tag checks, and each matching branch spawns an explosion (and
 * sometimes fire) at the projectile's position, times it out with Destroy, plays a sound through
 * PlayAudioClip when sound is enabled and deactivates the object held in cg. Several branches also
 * destroy the hit object and place a wreck prefab at hard-coded world coordinates. Start clears
 * two static flags that the helicopter and factory branches set.
 */
using System;
using UnityEngine;

[Serializable]
public class bullet : MonoBehaviour
{
	public Transform cg;

	public GameObject prefebTankExplosion;

	public GameObject prefabTankFire;

	public GameObject prefabWallExplosion;

	public GameObject prefabWallFire;

	public GameObject brokenWall1;

	public GameObject brokenWall2;

	public GameObject brokenWall3;

	public GameObject drums1;

	public GameObject drums2;

	public GameObject drums3;

	public GameObject bloodEffect;

	public GameObject DestroyF16;

	public GameObject DestroyCar;

	public GameObject DestroyTruck;

	public GameObject DestroyFactory;

	/// <summary>
	/// Static, so one value is shared by every bullet and by any other script that reads it;
	/// NonSerialized keeps it out of the Inspector and saved data.
	/// </summary>
	[NonSerialized]
	public static bool Factory_false;

	[NonSerialized]
	public static bool heli2_bool;

	public bool isHeli_Destroy;

	public AudioClip explosionSound;

	/// <summary>
	/// Every bullet that starts clears both shared flags, so a flag set by an earlier hit is
	/// cleared as soon as another bullet starts.
	/// </summary>
	public virtual void Start()
	{
		Factory_false = false;
		heli2_bool = false;
	}

	public virtual void Update()
	{
	}

	/// <summary>
	/// The checks are separate ifs with no else, so every branch whose tag equals the hit object's
	/// tag runs. Tags are compared as exact, case-sensitive strings.
	/// </summary>
	public virtual void OnCollisionEnter(Collision collision)
	{
		// Objects tagged "Untagged" also match the later "Untagged" check, so such a hit spawns
		// both a wall explosion and a tank explosion and plays the sound twice.
		if (collision.gameObject.tag == "Untagged")
		{
			print("ghhhhhhhj");
			GameObject explosion = (GameObject)Instantiate(prefabWallExplosion, base.transform.position, base.transform.rotation);
			Destroy(explosion, 3f);
			// Sound plays only when the stored preference is exactly "True"; any other value,
			// including a different casing, keeps the projectile silent.
			if (PlayerPrefs.GetString("SoundOn") == "True")
			{
				PlayAudioClip(explosionSound, base.transform.position, 1f);
			}
		}
		// The drum branches deactivate the drums object assigned in the Inspector, not the object
		// actually hit. Explosions are removed after 3 seconds and fires after 10.
		if (collision.gameObject.tag == "Drum1")
		{
			drums1.gameObject.SetActive(false);
			cg.gameObject.SetActive(false);
			GameObject explosion = (GameObject)Instantiate(prefabWallExplosion, base.transform.position, base.transform.rotation);
			GameObject fire = (GameObject)Instantiate(prefabWallFire, base.transform.position, base.transform.rotation);
			Destroy(explosion, 3f);
			Destroy(fire, 10f);
			if (PlayerPrefs.GetString("SoundOn") == "True")
			{
				PlayAudioClip(explosionSound, base.transform.position, 1f);
			}
		}
		if (collision.gameObject.tag == "Drum2")
		{
			cg.gameObject.SetActive(false);
			drums2.gameObject.SetActive(false);
			GameObject explosion = (GameObject)Instantiate(prefabWallExplosion, base.transform.position, base.transform.rotation);
			GameObject fire = (GameObject)Instantiate(prefabWallFire, base.transform.position, base.transform.rotation);
			Destroy(explosion, 3f);
			Destroy(fire, 10f);
			if (PlayerPrefs.GetString("SoundOn") == "True")
			{
				PlayAudioClip(explosionSound, base.transform.position, 1f);
			}
		}
		if (collision.gameObject.tag == "Drum3")
		{
			cg.gameObject.SetActive(false);
			drums3.gameObject.SetActive(false);
			GameObject explosion = (GameObject)Instantiate(prefabWallExplosion, base.transform.position, base.transform.rotation);
			GameObject fire = (GameObject)Instantiate(prefabWallFire, base.transform.position, base.transform.rotation);
			Destroy(explosion, 3f);
			Destroy(fire, 10f);
			if (PlayerPrefs.GetString("SoundOn") == "True")
			{
				PlayAudioClip(explosionSound, base.transform.position, 1f);
			}
		}
		// Tank and building hits use the tank explosion and fire prefabs and leave the hit object
		// in place.
		if (collision.gameObject.tag == "TankBody")
		{
			cg.gameObject.SetActive(false);
			GameObject explosion = (GameObject)Instantiate(prefebTankExplosion, base.transform.position, base.transform.rotation);
			GameObject fire = (GameObject)Instantiate(prefabTankFire, base.transform.position, base.transform.rotation);
			Destroy(explosion, 3f);
			Destroy(fire, 10f);
			if (PlayerPrefs.GetString("SoundOn") == "True")
			{
				PlayAudioClip(explosionSound, base.transform.position, 1f);
			}
		}
		if (collision.gameObject.tag == "Building")
		{
			cg.gameObject.SetActive(false);
			GameObject explosion = (GameObject)Instantiate(prefebTankExplosion, base.transform.position, base.transform.rotation);
			// The fire is shifted 0.5 units along negative x; a hit at (10, 1, 5) puts the fire at
			// (9.5, 1, 5).
			GameObject fire = (GameObject)Instantiate(prefabTankFire, base.transform.position - new Vector3(0.5f, 0f, 0f), base.transform.rotation);
			Destroy(explosion, 3f);
			Destroy(fire, 10f);
			if (PlayerPrefs.GetString("SoundOn") == "True")
			{
				PlayAudioClip(explosionSound, base.transform.position, 1f);
			}
		}
		// Enemy soldiers get a blood effect, a death animation and removal, plus an explosion.
		if (collision.gameObject.tag == "PatrolEnemy" || collision.gameObject.tag == "SniperEnemy")
		{
			GameObject blood = (GameObject)Instantiate(bloodEffect, base.transform.position, base.transform.rotation);
			Destroy(blood, 3f);
			// A higher animation layer takes priority over clips on lower layers, so the death
			// clip overrides whatever the enemy was playing. Speed 0.7 slows it to 70% of its
			// normal rate.
			collision.collider.gameObject.animation["Daying_on_back"].speed = 0.7f;
			collision.collider.gameObject.animation["Daying_on_back"].layer = 4;
			collision.collider.gameObject.animation.Play("Daying_on_back");
			// The enemy is removed 1.5 seconds after the hit whatever the clip's length, so the
			// death animation may be cut short.
			Destroy(collision.collider.gameObject, 1.5f);
			GameObject explosion = (GameObject)Instantiate(prefebTankExplosion, base.transform.position, base.transform.rotation);
			Destroy(explosion, 3f);
			if (PlayerPrefs.GetString("SoundOn") == "True")
			{
				PlayAudioClip(explosionSound, base.transform.position, 1f);
			}
			cg.gameObject.SetActive(false);
		}
		if (collision.gameObject.tag == "Concrete" || collision.gameObject.tag == "Metal")
		{
			cg.gameObject.SetActive(false);
			print("metal");
			GameObject explosion = (GameObject)Instantiate(prefebTankExplosion, base.transform.position, base.transform.rotation);
			Destroy(explosion, 3f);
			if (PlayerPrefs.GetString("SoundOn") == "True")
			{
				PlayAudioClip(explosionSound, base.transform.position, 1f);
			}
		}
		if (collision.gameObject.tag == "Untagged")
		{
			GameObject explosion = (GameObject)Instantiate(prefebTankExplosion, base.transform.position, base.transform.rotation);
			Destroy(explosion, 3f);
			if (PlayerPrefs.GetString("SoundOn") == "True")
			{
				PlayAudioClip(explosionSound, base.transform.position, 1f);
			}
			cg.gameObject.SetActive(false);
		}
		if (collision.gameObject.tag == "Terrian")
		{
			GameObject explosion = (GameObject)Instantiate(prefebTankExplosion, base.transform.position, base.transform.rotation);
			Destroy(explosion, 3f);
			if (PlayerPrefs.GetString("SoundOn") == "True")
			{
				PlayAudioClip(explosionSound, base.transform.position, 1f);
			}
			cg.gameObject.SetActive(false);
		}
		// Only this tag sets heli2_bool; the "Heli2_Enemy" branch below destroys its target
		// without touching the flag.
		if (collision.gameObject.tag == "Heli_Enemy")
		{
			heli2_bool = true;
			GameObject explosion = (GameObject)Instantiate(prefebTankExplosion, base.transform.position, base.transform.rotation);
			Destroy(explosion, 3f);
			if (PlayerPrefs.GetString("SoundOn") == "True")
			{
				PlayAudioClip(explosionSound, base.transform.position, 1f);
			}
			cg.gameObject.SetActive(false);
			Destroy(collision.collider.gameObject);
		}
		if (collision.gameObject.tag == "Heli2_Enemy")
		{
			GameObject explosion = (GameObject)Instantiate(prefebTankExplosion, base.transform.position, base.transform.rotation);
			Destroy(explosion, 3f);
			if (PlayerPrefs.GetString("SoundOn") == "True")
			{
				PlayAudioClip(explosionSound, base.transform.position, 1f);
			}
			cg.gameObject.SetActive(false);
			Destroy(collision.collider.gameObject);
		}
		// Each f16 tag destroys the hit object and spawns DestroyF16 at its own fixed position and
		// rotation. The wreck does not follow the aircraft, so moving an aircraft in the scene
		// means updating these coordinates.
		if (collision.gameObject.tag == "f16first")
		{
			GameObject explosion = (GameObject)Instantiate(prefebTankExplosion, base.transform.position, base.transform.rotation);
			Destroy(explosion, 3f);
			if (PlayerPrefs.GetString("SoundOn") == "True")
			{
				PlayAudioClip(explosionSound, base.transform.position, 1f);
			}
			cg.gameObject.SetActive(false);
			Destroy(collision.collider.gameObject);
			Instantiate(DestroyF16, new Vector3(312.5047f, 0.01528692f, 203.1525f), Quaternion.Euler(0f, 0f, 0f));
		}
		if (collision.gameObject.tag == "f16second")
		{
			GameObject explosion = (GameObject)Instantiate(prefebTankExplosion, base.transform.position, base.transform.rotation);
			Destroy(explosion, 3f);
			if (PlayerPrefs.GetString("SoundOn") == "True")
			{
				PlayAudioClip(explosionSound, base.transform.position, 1f);
			}
			cg.gameObject.SetActive(false);
			Destroy(collision.collider.gameObject);
			Instantiate(DestroyF16, new Vector3(312.5047f, 0.01528692f, 237.8757f), Quaternion.Euler(0f, 0f, 0f));
		}
		if (collision.gameObject.tag == "f16third")
		{
			GameObject explosion = (GameObject)Instantiate(prefebTankExplosion, base.transform.position, base.transform.rotation);
			Destroy(explosion, 3f);
			if (PlayerPrefs.GetString("SoundOn") == "True")
			{
				PlayAudioClip(explosionSound, base.transform.position, 1f);
			}
			cg.gameObject.SetActive(false);
			Destroy(collision.collider.gameObject);
			Instantiate(DestroyF16, new Vector3(287.5741f, 0.01528692f, 196.9282f), Quaternion.Euler(0f, 270f, 0f));
		}
		if (collision.gameObject.tag == "f16fourth")
		{
			GameObject explosion = (GameObject)Instantiate(prefebTankExplosion, base.transform.position, base.transform.rotation);
			Destroy(explosion, 3f);
			if (PlayerPrefs.GetString("SoundOn") == "True")
			{
				PlayAudioClip(explosionSound, base.transform.position, 1f);
			}
			cg.gameObject.SetActive(false);
			Destroy(collision.collider.gameObject);
			Instantiate(DestroyF16, new Vector3(282.5813f, 0.06225395f, 283.2362f), Quaternion.Euler(0f, 270f, 0f));
		}
		// Cars and trucks follow the same pattern as the f16 branches, each with its own
		// hard-coded wreck position and yaw.
		if (collision.gameObject.tag == "car")
		{
			GameObject explosion = (GameObject)Instantiate(prefebTankExplosion, base.transform.position, base.transform.rotation);
			Destroy(explosion, 3f);
			if (PlayerPrefs.GetString("SoundOn") == "True")
			{
				PlayAudioClip(explosionSound, base.transform.position, 1f);
			}
			cg.gameObject.SetActive(false);
			Destroy(collision.collider.gameObject);
			Instantiate(DestroyCar, new Vector3(202.6405f, -0.0002059937f, 90.43872f), Quaternion.Euler(0f, 176.7781f, 0f));
		}
		if (collision.gameObject.tag == "car1")
		{
			GameObject explosion = (GameObject)Instantiate(prefebTankExplosion, base.transform.position, base.transform.rotation);
			Destroy(explosion, 3f);
			if (PlayerPrefs.GetString("SoundOn") == "True")
			{
				PlayAudioClip(explosionSound, base.transform.position, 1f);
			}
			cg.gameObject.SetActive(false);
			Destroy(collision.collider.gameObject);
			Instantiate(DestroyCar, new Vector3(196.7593f, -0.0002059937f, 90.1077f), Quaternion.Euler(0f, 176.7781f, 0f));
		}
		if (collision.gameObject.tag == "truck")
		{
			GameObject explosion = (GameObject)Instantiate(prefebTankExplosion, base.transform.position, base.transform.rotation);
			Destroy(explosion, 3f);
			if (PlayerPrefs.GetString("SoundOn") == "True")
			{
				PlayAudioClip(explosionSound, base.transform.position, 1f);
			}
			cg.gameObject.SetActive(false);
			Destroy(collision.collider.gameObject);
			Instantiate(DestroyTruck, new Vector3(158.9743f, 0.0005970001f, 96.88812f), Quaternion.Euler(0f, 0f, 0f));
		}
		if (collision.gameObject.tag == "truck1")
		{
			GameObject explosion = (GameObject)Instantiate(prefebTankExplosion, base.transform.position, base.transform.rotation);
			Destroy(explosion, 3f);
			if (PlayerPrefs.GetString("SoundOn") == "True")
			{
				PlayAudioClip(explosionSound, base.transform.position, 1f);
			}
			cg.gameObject.SetActive(false);
			Destroy(collision.collider.gameObject);
			Instantiate(DestroyTruck, new Vector3(100.0407f, 0.0005970001f, 209.9166f), Quaternion.Euler(0f, 90.55595f, 0f));
		}
		// Sets the shared Factory_false flag before destroying the factory and spawning the wreck,
		// rotated 270 degrees about x.
		if (collision.gameObject.tag == "factory_explode")
		{
			Factory_false = true;
			GameObject explosion = (GameObject)Instantiate(prefebTankExplosion, base.transform.position, base.transform.rotation);
			Destroy(explosion, 3f);
			if (PlayerPrefs.GetString("SoundOn") == "True")
			{
				PlayAudioClip(explosionSound, base.transform.position, 1f);
			}
			cg.gameObject.SetActive(false);
			Destroy(collision.collider.gameObject);
			Instantiate(DestroyFactory, new Vector3(142.8028f, -1.51044f, 281.1939f), Quaternion.Euler(270f, 180f, 0f));
		}
	}

	/// <summary>
	/// Builds a temporary object at the given position with its own AudioSource and plays the clip
	/// there. minDistance 50 keeps it at full volume within 50 units. The returned source is
	/// ignored by every caller here.
	/// </summary>
	public virtual AudioSource PlayAudioClip(AudioClip clip, Vector3 position, float volume)
	{
		GameObject oneShot = new GameObject("One shot audio");
		oneShot.transform.position = position;
		AudioSource audioSource = (AudioSource)oneShot.AddComponent(typeof(AudioSource));
		audioSource.clip = clip;
		audioSource.volume = volume;
		audioSource.minDistance = 50f;
		audioSource.Play();
		// The clip also plays through this object's own AudioSource at volume scale 2, so the
		// bullet needs an AudioSource component and each call plays the sound from two sources.
		audio.PlayOneShot(clip, 2f);
		// The temporary object lives exactly as long as the clip, so it is removed once playback
		// ends.
		Destroy(oneShot, clip.length);
		return audioSource;
	}
}
