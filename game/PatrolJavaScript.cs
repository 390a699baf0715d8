using UnityEngine;

/// <summary>
/// A soldier's patrol, which ActivationCode switches off at the player's first shot; only enabled is used.
/// </summary>
[System.Serializable()]
public class PatrolJavaScript : MonoBehaviour {
}
