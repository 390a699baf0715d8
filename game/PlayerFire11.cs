using UnityEngine;

/// <summary>
/// Holds the crosshair switch that GameManager reads each frame and sets from the scope button.
/// </summary>
[System.Serializable()]
public class PlayerFire11 : MonoBehaviour {
	[System.NonSerializedAttribute] public static bool cross;
}
