using UnityEngine;

[System.Serializable()]
public class HeliAI : MonoBehaviour {
	public float verticalDistance;
	public float maxMovementSpeed;
	
	public Transform target;
    public GameObject helitarget;


    [System.NonSerializedAttribute] public static bool heliArrival;
    [System.NonSerializedAttribute] public static bool heliEnemiesJumpOut;
    
    public virtual void Start()
    {
        heliArrival = true;
        // Order in time: spawn soldiers at 5 s, soldiers jump at 10 s, depart at 11 s.
        Invoke("EnemiesJumpOut", 10);
        Invoke("heliReadyToFly",11);
        Invoke("ShouldInstantiateHeliEnemy",5);
    }


    public virtual void Update()
    {
        Vector3 diff = target.position - transform.position;
        // Aims to hover verticalDistance below the target.
        diff.y -= verticalDistance;
        // Moves the shorter of a proportional step and the speed cap, so it slows near the target
        // without overshooting.
        transform.position += Vector3.ClampMagnitude(diff * Time.deltaTime, maxMovementSpeed * Time.deltaTime);
    }

    public virtual void heliReadyToFly()
    {
        heliArrival = false;
        HeliAIReturn.heliDepart = true;
    }

    public virtual void EnemiesJumpOut()
    {
        heliEnemiesJumpOut = true;
    }

    public virtual void ShouldInstantiateHeliEnemy()
    {
        HeliScriptInvoke.shouldInstanteH_enemy = true;
    }

}
