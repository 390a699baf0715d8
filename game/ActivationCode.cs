/*
 * Polls the shared GameManager.isPlayeAttack flag each frame and, once it is set, switches this
 * soldier from PatrolJavaScript patrolling to SoldierAI.
 */
using UnityEngine;

[System.Serializable()]
public class ActivationCode : MonoBehaviour {
    public SoldierAI AI;
    public GameManager gamemanger;
    public PatrolJavaScript patrolling;
  
    public virtual void Start()
    {

    }

	// Update is called once per frame
	public virtual void Update ()
    {
       if(GameManager.isPlayeAttack)
        {
            patrolling.enabled = false;
            AI.enabled = true;
        }
	}
}
