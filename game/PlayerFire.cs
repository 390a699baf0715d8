using UnityEngine;

/// <summary>
/// The player's own fire script, which ActivatePlayerFire holds; only enabled is used.
/// </summary>
[System.Serializable()]
public class PlayerFire : MonoBehaviour {
}
