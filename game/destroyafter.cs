/*
 * Plays one of two clips about every half second while active, and removes its root object when it
 * hits something tagged MainCamera or Untagged.
 */
using System;
using UnityEngine;

[Serializable]
public class destroyafter : MonoBehaviour
{
	public AudioClip rocketexpo;

	public AudioClip rocketexpo1;

	public bool sound;

	public bool isZombieHit;

	public destroyafter()
	{
		this.sound = true;
	}

	public virtual void Start()
	{
		sound = true;
	}

	public virtual void Update()
	{
		sound = true;
		if (sound)
		{
			sound1();
			sound = false;
		}
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "MainCamera" || collision.gameObject.tag == "Untagged")
		{
			Destroy(collider.transform.root.gameObject);
			Destroy(gameObject, 2f);
		}
	}

	public virtual void sound1()
	{
		if (!isZombieHit)
		{
			isZombieHit = true;
			Invoke("ZombieHitPlayer", 0.5f);
		}
	}

	public virtual void ZombieHitPlayer()
	{
		// With int arguments Range excludes the upper bound, so num is 0 or 1, picking each clip
		// about half the time.
		int num = UnityEngine.Random.Range(0, 2);
		if (num == 0)
		{
			audio.PlayOneShot(rocketexpo, 2f);
		}
		else
		{
			audio.PlayOneShot(rocketexpo1, 1f);
		}
		this.isZombieHit = false;
	}
}
