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
	/// Turns objectPos toward target by at most 2 radians per second.
	/// </summary>
	public static void rotateTowardPoint(GameObject target, GameObject objectPos)
	{
		Vector3 direction = target.transform.position - objectPos.transform.position;
		float step = 2 * Time.deltaTime;
		Vector3 newDir = Vector3.RotateTowards(objectPos.transform.forward, direction, step, 0.0f);
		objectPos.transform.rotation = Quaternion.LookRotation(newDir);

	}
}
