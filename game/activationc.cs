/*
 * Each frame, enables the SoldierAI once target and fighter are farther apart than
 * activationdistance; nothing here disables it.
 */
using UnityEngine;
using System;

[Serializable()]
public class activationc : MonoBehaviour
{
	public SoldierAI soldier;
	
	public float activationdistance;
	
	public Transform target;
	
	public Transform fighter;

	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
		if(!(Vector3.Distance(target.position, fighter.position) <= activationdistance))
		{
			soldier.enabled = true;
		}
	}
}
