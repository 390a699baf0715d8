/*
 * Runs a timed fuse from Start; after bombFuseLength seconds it destroys the root of every brick
 * or Enemy1 collider within radius and in direct line of sight, then itself.
 */
using UnityEngine;
using System;

[Serializable()]
public class barrel : MonoBehaviour
{
	public float power;
	
	public int damage;
	
	public float radius;
	
	public float bombFuseLength;
	
	private float startTime;
	
	private float actualTime;
	
	public barrel()
	{
		power = 100;
		damage = 1;
		radius = 3;
		bombFuseLength = 3;
	}
	
	public virtual void Start()
	{
		startTime = Time.time;
	}
	
	public virtual void Update()
	{
		actualTime = Time.time - startTime;
		// Fires when elapsed time strictly exceeds the fuse; with the default 3, the first frame
		// past 3 seconds explodes.
		if(!(actualTime <= bombFuseLength))
		{
			Explode();
		}
	}
	
	public virtual void Explode()
	{
		Collider[] array = Physics.OverlapSphere(transform.position, radius);
		Debug.Log("Count of colliders = " + array.Length);
		foreach (Collider arrayObj in array)
		{
			if(arrayObj.tag == "brick" || arrayObj.tag == "Enemy1")
			{
				Debug.Log("Found brick or a player");
				RaycastHit hit = new RaycastHit();
				// Only an object in clear line of sight is pushed and destroyed.
				if(Physics.Linecast(transform.position, arrayObj.transform.position, out hit) && hit.collider == arrayObj)
				{
					// Removes the whole hierarchy the collider belongs to, not only the collider's
					// own object.
					Destroy(arrayObj.transform.root.gameObject);
					Debug.Log("No obstructions");
					if(hit.rigidbody)
					{
						hit.rigidbody.AddExplosionForce(power, transform.position, radius, 3f);
					}
				}
			}
		}
		// The barrel explodes once, whatever it reached.
		Destroy(gameObject);
	}
}
