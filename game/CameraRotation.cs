using UnityEngine;

/// <summary>
/// The player's view rotation, which GameManager switches off at death; only enabled is used.
/// </summary>
[System.Serializable()]
public class CameraRotation : MonoBehaviour {
}
