/*
 * Each frame logs and counts the active CapsuleColliders under currentLevel, and activates heli
 * once three or fewer remain.
 */
using System;
using UnityEngine;

[Serializable]
public class check : MonoBehaviour
{
	public GameObject heli;

	public GameObject currentLevel;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		print(currentLevel.GetComponentsInChildren(typeof(CapsuleCollider)).Length);
		if (currentLevel.GetComponentsInChildren(typeof(CapsuleCollider)).Length <= 3)
		{
			heli.SetActive(true);
		}
	}
}
