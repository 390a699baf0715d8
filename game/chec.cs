/*
 * Every frame schedules delay 20 seconds ahead, so heli is enabled about 20 seconds after the
 * first frame.
 */
using System;
using UnityEngine;

[Serializable]
public class chec : MonoBehaviour
{
	public HeliInstantiate2 heli;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		Invoke("delay", 20f);
	}

	public virtual void delay()
	{
		heli.enabled = true;
	}
}
