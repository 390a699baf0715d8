/*
 * When first enabled, spawns one copy of each of the four enemy prefabs at the scene object named
 * "ins", all unrotated.
 */
using UnityEngine;

[System.Serializable()]
public class HeliEnemyInstantiate : MonoBehaviour {
    public GameObject sittingEnemy, enemy1, enemy2, enemy3;
    GameObject enemySittingIns, enemyIns1, enemyIns2, enemyIns3;
   
    public virtual void Start()
    {

      // GameObject.Find looks up "ins" by name for every spawn, so all four appear at one spot; if
      // no active object has that name, Find returns null and this throws.
      enemySittingIns = (GameObject)Instantiate(sittingEnemy, GameObject.Find("ins").transform.position, Quaternion.identity);

        enemyIns1 = (GameObject)Instantiate(enemy1, GameObject.Find("ins").transform.position, Quaternion.identity);
        enemyIns2 = (GameObject)Instantiate(enemy2, GameObject.Find("ins").transform.position, Quaternion.identity);
        enemyIns3 = (GameObject)Instantiate(enemy3, GameObject.Find("ins").transform.position, Quaternion.identity);

    }
}
