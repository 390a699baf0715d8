using System;
using UnityEngine;

/// <summary>
/// Projectile impact handler. Each tag check is an independent if, so a tag matched by two blocks
/// runs both; "Untagged" does, spawning a wall explosion and a tank explosion and playing the sound
/// twice.
/// </summary>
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
	/// Static, so the value is shared by every bullet and read across scripts; any bullet's Start
	/// clears it, including one fired after the factory was hit.
	/// </summary>
	[NonSerialized]
	public static bool Factory_false;

	[NonSerialized]
	public static bool heli2_bool;

	public bool isHeli_Destroy;

	public AudioClip explosionSound;

	/// <summary>
	/// Resets the shared flags each time a bullet spawns, so they only stay true until the next
	/// bullet starts.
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
	/// Every branch ends with cg hidden except Untagged's first block and the enemy block, which
	/// hides it last; the projectile object itself is never destroyed here.
	/// </summary>
	public virtual void OnCollisionEnter(Collision collision)
	{
		// First of two Untagged blocks; the second, further down, also fires for the same hit.
		if (collision.gameObject.tag == "Untagged")
		{
			UnityEngine.MonoBehaviour.print("ghhhhhhhj");
			GameObject gameObject = (GameObject)Instantiate(prefabWallExplosion, base.transform.position, base.transform.rotation);
			Destroy(gameObject, 3f);
			// Sound plays only when the stored string is exactly "True"; a missing key or any
			// other value stays silent.
			if (PlayerPrefs.GetString("SoundOn") == "True")
			{
				PlayAudioClip(explosionSound, base.transform.position, 1f);
			}
		}
		if (collision.gameObject.tag == "Drum1")
		{
			// Hides the one drum object wired to this bullet, not the collided one, so the
			// inspector reference must match the tagged drum.
			drums1.gameObject.SetActive(false);
			cg.gameObject.SetActive(false);
			GameObject gameObject2 = (GameObject)Instantiate(prefabWallExplosion, base.transform.position, base.transform.rotation);
			GameObject gameObject3 = (GameObject)Instantiate(prefabWallFire, base.transform.position, base.transform.rotation);
			Destroy(gameObject2, 3f);
			Destroy(gameObject3, 10f);
			if (PlayerPrefs.GetString("SoundOn") == "True")
			{
				PlayAudioClip(explosionSound, base.transform.position, 1f);
			}
		}
		if (collision.gameObject.tag == "Drum2")
		{
			cg.gameObject.SetActive(false);
			drums2.gameObject.SetActive(false);
			GameObject gameObject4 = (GameObject)Instantiate(prefabWallExplosion, base.transform.position, base.transform.rotation);
			GameObject gameObject5 = (GameObject)Instantiate(prefabWallFire, base.transform.position, base.transform.rotation);
			Destroy(gameObject4, 3f);
			Destroy(gameObject5, 10f);
			if (PlayerPrefs.GetString("SoundOn") == "True")
			{
				PlayAudioClip(explosionSound, base.transform.position, 1f);
			}
		}
		if (collision.gameObject.tag == "Drum3")
		{
			cg.gameObject.SetActive(false);
			drums3.gameObject.SetActive(false);
			GameObject gameObject6 = (GameObject)Instantiate(prefabWallExplosion, base.transform.position, base.transform.rotation);
			GameObject gameObject7 = (GameObject)Instantiate(prefabWallFire, base.transform.position, base.transform.rotation);
			Destroy(gameObject6, 3f);
			Destroy(gameObject7, 10f);
			if (PlayerPrefs.GetString("SoundOn") == "True")
			{
				PlayAudioClip(explosionSound, base.transform.position, 1f);
			}
		}
		// Tank and building hits pair a 3 second explosion with a 10 second fire so the flames
		// outlast the blast.
		if (collision.gameObject.tag == "TankBody")
		{
			cg.gameObject.SetActive(false);
			GameObject gameObject8 = (GameObject)Instantiate(prefebTankExplosion, base.transform.position, base.transform.rotation);
			GameObject gameObject9 = (GameObject)Instantiate(prefabTankFire, base.transform.position, base.transform.rotation);
			Destroy(gameObject8, 3f);
			Destroy(gameObject9, 10f);
			if (PlayerPrefs.GetString("SoundOn") == "True")
			{
				PlayAudioClip(explosionSound, base.transform.position, 1f);
			}
		}
		if (collision.gameObject.tag == "Building")
		{
			cg.gameObject.SetActive(false);
			GameObject gameObject10 = (GameObject)Instantiate(prefebTankExplosion, base.transform.position, base.transform.rotation);
			// Fire is offset 0.5 units along world X from the impact point.
			GameObject gameObject11 = (GameObject)Instantiate(prefabTankFire, base.transform.position - new Vector3(0.5f, 0f, 0f), base.transform.rotation);
			Destroy(gameObject10, 3f);
			Destroy(gameObject11, 10f);
			if (PlayerPrefs.GetString("SoundOn") == "True")
			{
				PlayAudioClip(explosionSound, base.transform.position, 1f);
			}
		}
		if (collision.gameObject.tag == "PatrolEnemy" || collision.gameObject.tag == "SniperEnemy")
		{
			GameObject gameObject12 = (GameObject)Instantiate(bloodEffect, base.transform.position, base.transform.rotation);
			Destroy(gameObject12, 3f);
			// The hit enemy needs an Animation component with a "Daying_on_back" clip; it plays at
			// 0.7 speed on layer 4 so it overrides lower layers.
			collision.collider.gameObject.animation["Daying_on_back"].speed = 0.7f;
			collision.collider.gameObject.animation["Daying_on_back"].layer = 4;
			collision.collider.gameObject.animation.Play("Daying_on_back");
			// The 1.5 second delay leaves part of the death animation visible before the object is
			// removed.
			Destroy(collision.collider.gameObject, 1.5f);
			GameObject gameObject13 = (GameObject)Instantiate(prefebTankExplosion, base.transform.position, base.transform.rotation);
			Destroy(gameObject13, 3f);
			if (PlayerPrefs.GetString("SoundOn") == "True")
			{
				PlayAudioClip(explosionSound, base.transform.position, 1f);
			}
			cg.gameObject.SetActive(false);
		}
		if (collision.gameObject.tag == "Concrete" || collision.gameObject.tag == "Metal")
		{
			cg.gameObject.SetActive(false);
			UnityEngine.MonoBehaviour.print("metal");
			GameObject gameObject14 = (GameObject)Instantiate(prefebTankExplosion, base.transform.position, base.transform.rotation);
			Destroy(gameObject14, 3f);
			if (PlayerPrefs.GetString("SoundOn") == "True")
			{
				PlayAudioClip(explosionSound, base.transform.position, 1f);
			}
		}
		if (collision.gameObject.tag == "Untagged")
		{
			GameObject gameObject15 = (GameObject)Instantiate(prefebTankExplosion, base.transform.position, base.transform.rotation);
			Destroy(gameObject15, 3f);
			if (PlayerPrefs.GetString("SoundOn") == "True")
			{
				PlayAudioClip(explosionSound, base.transform.position, 1f);
			}
			cg.gameObject.SetActive(false);
		}
		if (collision.gameObject.tag == "Terrian")
		{
			GameObject gameObject16 = (GameObject)Instantiate(prefebTankExplosion, base.transform.position, base.transform.rotation);
			Destroy(gameObject16, 3f);
			if (PlayerPrefs.GetString("SoundOn") == "True")
			{
				PlayAudioClip(explosionSound, base.transform.position, 1f);
			}
			cg.gameObject.SetActive(false);
		}
		if (collision.gameObject.tag == "Heli_Enemy")
		{
			// Signals that the first helicopter wave is down; the flag is static and shared.
			heli2_bool = true;
			GameObject gameObject17 = (GameObject)Instantiate(prefebTankExplosion, base.transform.position, base.transform.rotation);
			Destroy(gameObject17, 3f);
			if (PlayerPrefs.GetString("SoundOn") == "True")
			{
				PlayAudioClip(explosionSound, base.transform.position, 1f);
			}
			cg.gameObject.SetActive(false);
			Destroy(collision.collider.gameObject);
		}
		if (collision.gameObject.tag == "Heli2_Enemy")
		{
			GameObject gameObject18 = (GameObject)Instantiate(prefebTankExplosion, base.transform.position, base.transform.rotation);
			Destroy(gameObject18, 3f);
			if (PlayerPrefs.GetString("SoundOn") == "True")
			{
				PlayAudioClip(explosionSound, base.transform.position, 1f);
			}
			cg.gameObject.SetActive(false);
			Destroy(collision.collider.gameObject);
		}
		// Each aircraft and vehicle tag spawns its wreck at a fixed world position and rotation,
		// not at the impact point, so moving the scene objects needs these coordinates moved too.
		if (collision.gameObject.tag == "f16first")
		{
			GameObject gameObject19 = (GameObject)Instantiate(prefebTankExplosion, base.transform.position, base.transform.rotation);
			Destroy(gameObject19, 3f);
			if (PlayerPrefs.GetString("SoundOn") == "True")
			{
				PlayAudioClip(explosionSound, base.transform.position, 1f);
			}
			cg.gameObject.SetActive(false);
			Destroy(collision.collider.gameObject);
			// Wreck instance is never destroyed and stays in the scene.
			GameObject gameObject20 = (GameObject)Instantiate(DestroyF16, new Vector3(312.5047f, 0.01528692f, 203.1525f), Quaternion.Euler(0f, 0f, 0f));
		}
		if (collision.gameObject.tag == "f16second")
		{
			GameObject gameObject21 = (GameObject)Instantiate(prefebTankExplosion, base.transform.position, base.transform.rotation);
			Destroy(gameObject21, 3f);
			if (PlayerPrefs.GetString("SoundOn") == "True")
			{
				PlayAudioClip(explosionSound, base.transform.position, 1f);
			}
			cg.gameObject.SetActive(false);
			Destroy(collision.collider.gameObject);
			GameObject gameObject22 = (GameObject)Instantiate(DestroyF16, new Vector3(312.5047f, 0.01528692f, 237.8757f), Quaternion.Euler(0f, 0f, 0f));
		}
		if (collision.gameObject.tag == "f16third")
		{
			GameObject gameObject23 = (GameObject)Instantiate(prefebTankExplosion, base.transform.position, base.transform.rotation);
			Destroy(gameObject23, 3f);
			if (PlayerPrefs.GetString("SoundOn") == "True")
			{
				PlayAudioClip(explosionSound, base.transform.position, 1f);
			}
			cg.gameObject.SetActive(false);
			Destroy(collision.collider.gameObject);
			GameObject gameObject24 = (GameObject)Instantiate(DestroyF16, new Vector3(287.5741f, 0.01528692f, 196.9282f), Quaternion.Euler(0f, 270f, 0f));
		}
		if (collision.gameObject.tag == "f16fourth")
		{
			GameObject gameObject25 = (GameObject)Instantiate(prefebTankExplosion, base.transform.position, base.transform.rotation);
			Destroy(gameObject25, 3f);
			if (PlayerPrefs.GetString("SoundOn") == "True")
			{
				PlayAudioClip(explosionSound, base.transform.position, 1f);
			}
			cg.gameObject.SetActive(false);
			Destroy(collision.collider.gameObject);
			GameObject gameObject26 = (GameObject)Instantiate(DestroyF16, new Vector3(282.5813f, 0.06225395f, 283.2362f), Quaternion.Euler(0f, 270f, 0f));
		}
		if (collision.gameObject.tag == "car")
		{
			GameObject gameObject27 = (GameObject)Instantiate(prefebTankExplosion, base.transform.position, base.transform.rotation);
			Destroy(gameObject27, 3f);
			if (PlayerPrefs.GetString("SoundOn") == "True")
			{
				PlayAudioClip(explosionSound, base.transform.position, 1f);
			}
			cg.gameObject.SetActive(false);
			Destroy(collision.collider.gameObject);
			GameObject gameObject28 = (GameObject)Instantiate(DestroyCar, new Vector3(202.6405f, -0.0002059937f, 90.43872f), Quaternion.Euler(0f, 176.7781f, 0f));
		}
		if (collision.gameObject.tag == "car1")
		{
			GameObject gameObject29 = (GameObject)Instantiate(prefebTankExplosion, base.transform.position, base.transform.rotation);
			Destroy(gameObject29, 3f);
			if (PlayerPrefs.GetString("SoundOn") == "True")
			{
				PlayAudioClip(explosionSound, base.transform.position, 1f);
			}
			cg.gameObject.SetActive(false);
			Destroy(collision.collider.gameObject);
			GameObject gameObject30 = (GameObject)Instantiate(DestroyCar, new Vector3(196.7593f, -0.0002059937f, 90.1077f), Quaternion.Euler(0f, 176.7781f, 0f));
		}
		if (collision.gameObject.tag == "truck")
		{
			GameObject gameObject31 = (GameObject)Instantiate(prefebTankExplosion, base.transform.position, base.transform.rotation);
			Destroy(gameObject31, 3f);
			if (PlayerPrefs.GetString("SoundOn") == "True")
			{
				PlayAudioClip(explosionSound, base.transform.position, 1f);
			}
			cg.gameObject.SetActive(false);
			Destroy(collision.collider.gameObject);
			GameObject gameObject32 = (GameObject)Instantiate(DestroyTruck, new Vector3(158.9743f, 0.0005970001f, 96.88812f), Quaternion.Euler(0f, 0f, 0f));
		}
		if (collision.gameObject.tag == "truck1")
		{
			GameObject gameObject33 = (GameObject)Instantiate(prefebTankExplosion, base.transform.position, base.transform.rotation);
			Destroy(gameObject33, 3f);
			if (PlayerPrefs.GetString("SoundOn") == "True")
			{
				PlayAudioClip(explosionSound, base.transform.position, 1f);
			}
			cg.gameObject.SetActive(false);
			Destroy(collision.collider.gameObject);
			GameObject gameObject34 = (GameObject)Instantiate(DestroyTruck, new Vector3(100.0407f, 0.0005970001f, 209.9166f), Quaternion.Euler(0f, 90.55595f, 0f));
		}
		// Sets the shared factory flag before the wreck is spawned; other scripts reading it see
		// true from this frame on.
		if (collision.gameObject.tag == "factory_explode")
		{
			Factory_false = true;
			GameObject gameObject35 = (GameObject)Instantiate(prefebTankExplosion, base.transform.position, base.transform.rotation);
			Destroy(gameObject35, 3f);
			if (PlayerPrefs.GetString("SoundOn") == "True")
			{
				PlayAudioClip(explosionSound, base.transform.position, 1f);
			}
			cg.gameObject.SetActive(false);
			Destroy(collision.collider.gameObject);
			GameObject gameObject36 = (GameObject)Instantiate(DestroyFactory, new Vector3(142.8028f, -1.51044f, 281.1939f), Quaternion.Euler(270f, 180f, 0f));
		}
	}

	/// <summary>
	/// Plays the clip twice: once from a temporary object at the position, and once more at volume
	/// 2 through this object's own AudioSource, which must exist.
	/// </summary>
	public virtual AudioSource PlayAudioClip(AudioClip clip, Vector3 position, float volume)
	{
		GameObject gameObject = new GameObject("One shot audio");
		gameObject.transform.position = position;
		AudioSource audioSource = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		audioSource.clip = clip;
		audioSource.volume = volume;
		// A min distance of 50 keeps the blast at full volume up to 50 units away.
		audioSource.minDistance = 50f;
		audioSource.Play();
		audio.PlayOneShot(clip, 2f);
		// Temporary object is removed after the clip's length; a null clip would throw here.
		Destroy(gameObject, clip.length);
		return audioSource;
	}
}
