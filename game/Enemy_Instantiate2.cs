using UnityEngine;

/// <summary>
/// Spawns the two enemies behind the containers tagged Container23 and Container24; GameManager's
/// rockets on those containers kill them through the statics.
/// </summary>
[System.Serializable()]
public class Enemy_Instantiate2 : MonoBehaviour {
    public GameObject enemy12, enemy14;
    public Transform enemyPos12, enemyPos14;

    [System.NonSerializedAttribute] public static GameObject enemyIns12;
    [System.NonSerializedAttribute] public static GameObject enemyIns14;

    public virtual void Start()
    {
        enemyIns12 = (GameObject)Instantiate(enemy12, enemyPos12.position, Quaternion.identity);
        enemyIns14 = (GameObject)Instantiate(enemy14, enemyPos14.position, Quaternion.identity);
    }
}
