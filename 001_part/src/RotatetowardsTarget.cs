using UnityEngine;

public class RotatetowardsTarget : MonoBehaviour {

	GameObject target;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// The computed direction is never applied, and assigning target only changes the parameter, so
	/// this has no effect.
	/// </summary>
	public static void rotateTowardPoint(GameObject target, GameObject objectPos)
	{
		target = target;
		Vector3 direction = target.transform.position - objectPos.transform.position;
		float step = 2 * Time.deltaTime;
		Vector3 newDir = Vector3.RotateTowards(objectPos.transform.forward, direction, step, 0.0f);

	}
}
