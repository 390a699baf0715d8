using UnityEngine;

/// <summary>
/// The player's view lock, which GameManager switches off at death; only enabled is used.
/// </summary>
[System.Serializable()]
public class MouseLock : MonoBehaviour {
}
