using UnityEngine;

/// <summary>
/// Soldier that fires a rocket at the player, at most once every rocketInterval seconds, while the
/// player is within attackDist; GameManager shows the explosion and shakes the view.
/// </summary>
[System.Serializable]
public class RocketSoldierAI : MonoBehaviour
{
    public Transform player;
    public float attackDist = 0.1f;
    public float rocketInterval = 5f;
    public float healthreduce;

    /// <summary>
    /// Static, so GameManager reads it without a reference; it clears the flag once handled.
    /// </summary>
    [System.NonSerialized]
    public static bool isRocketFire = false;
    float nextRocketTime;

    public void Update()
    {
        // While paused, or once the shared health reaches zero, the soldier holds its fire.
        if (GameManager.isPause || GameManager.MAX_HEALTH <= 0)
            return;

        if (Vector3.Distance(transform.position, player.position) <= attackDist && Time.time >= nextRocketTime)
        {
            nextRocketTime = Time.time + rocketInterval;
            isRocketFire = true;
            GameManager.MAX_HEALTH -= healthreduce;
        }
    }
}
