/*
 * Prints a console message on every frame in which Heli1 is inactive in the hierarchy, so the
 * message repeats each frame.
 */
using UnityEngine;
[System.Serializable()]
public class ActivatePlayerFire : MonoBehaviour {
	public GameObject EnemyLevel2, FPS1, Heli1;
	public PlayerFire palyerFire;

	public virtual void Start () {

	}
	
	// Update is called once per frame
	public virtual void Update () {
		if(!Heli1.activeInHierarchy)
		print("Player fire ONNN");
	
	}
}
