using UnityEngine;

/// <summary>
/// The player's radar, which GameManager stops while paused and starts again; only enabled is used.
/// </summary>
[System.Serializable()]
public class RadarScript : MonoBehaviour {
}
