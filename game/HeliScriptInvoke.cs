/*
 * Sequences a helicopter raid with timers and static flags: at 35 seconds it enables HeliAI and
 * starts the helicopter sound, which stops at 55 seconds. Update reacts to flags set elsewhere:
 * the spawn flag enables HeliEnemyInstantiate, the jump-out flag enables the four HeliSoldierAI
 * scripts, and the departure flag swaps HeliAI for HeliAIReturn and activates Enemy1 and Enemy2.
 */
using UnityEngine;

[System.Serializable()]
public class HeliScriptInvoke : MonoBehaviour {
    public HeliAI ArrivingScript;
    public HeliAIReturn DepartingScript;
    public GameObject Enemy1;
    public GameObject Enemy2;


    public HeliSoldierAI heliSittingEnemyScriptOn;
    public HeliSoldierAI heliStandingEnemy2ScriptOn;
    public HeliSoldierAI heliStandingEnemy1ScriptOn;
    public HeliSoldierAI heliStandingEnemy3ScriptOn;

    [System.NonSerializedAttribute] public static bool shouldInstanteH_enemy;
    public HeliEnemyInstantiate heliEnemyInstantiation;
    public AudioClip enemyHeliAudio;

    public virtual void Start()
    {
        // These stay hidden until the departure flag is raised.
        Enemy1.SetActive(false);
        Enemy2.SetActive(false);

        Invoke("HeliflyToArrive",35);
        Invoke("StartHeliAudio", 35);
        Invoke("StopHeliAudio", 55);
        

    }
    
    public virtual void Update()
    {

        // These checks repeat every frame while a flag stays set; HeliAIReturn clears the jump-out
        // and spawn flags each frame once it runs.
        if (HeliAIReturn.heliDepart)
        {
            ArrivingScript.enabled = false;
            Enemy1.SetActive(true);
            Enemy2.SetActive(true);
            DepartingScript.enabled = true;
        }

        if (HeliAI.heliEnemiesJumpOut)
        {

            heliSittingEnemyScriptOn.enabled = true;
            heliStandingEnemy2ScriptOn.enabled = true;
            heliStandingEnemy1ScriptOn.enabled = true;
            heliStandingEnemy3ScriptOn.enabled = true;
        }

        if (shouldInstanteH_enemy)
        {
            heliEnemyInstantiation.enabled = true;
        }
        
    }

    
    public virtual void HeliflyToArrive()
    {
       
        ArrivingScript.enabled = true;
        
      
    }

    public virtual void StartHeliAudio()
    {
        // Plays through this object's own AudioSource, with a 20-second window between the two
        // timers.
        audio.clip = enemyHeliAudio;
        audio.Play();
    }

    public virtual void StopHeliAudio()
    {
        audio.Stop();
    }

   
}
