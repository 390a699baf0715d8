/*
 * Moves the helicopter each frame toward a point verticalDistance above the target, with a capped
 * step, and keeps clearing the static jump-out and spawn flags so the soldier scripts are not
 * triggered again.
 */
using UnityEngine;

[System.Serializable()]
public class HeliAIReturn : MonoBehaviour {
    public float verticalDistance;
    public float maxMovementSpeed;

    public Transform target;

    [System.NonSerializedAttribute] public static bool heliDepart;

    public GameObject heliChild;

    public virtual void Start()
    {
        // The field is static, so it is reset here; otherwise it would keep its value from an
        // earlier run.
        heliDepart = false;
    }


    public virtual void Update()
    {
        Vector3 diff = target.position - transform.position;
        diff.y += verticalDistance;
        transform.position += Vector3.ClampMagnitude(diff * Time.deltaTime, maxMovementSpeed * Time.deltaTime);

        HeliAI.heliEnemiesJumpOut = false;
        HeliScriptInvoke.shouldInstanteH_enemy = false;
    }


}
