using UnityEngine;

[System.Serializable()]
public class Player22 : MonoBehaviour {
	
	/// <summary>
	/// Empty; does nothing at startup.
	/// </summary>
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
}
