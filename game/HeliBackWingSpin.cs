/*
 * Each frame rotates backFan, turning it about X by wingsSpeed degrees per second.
 */
using UnityEngine;
[System.Serializable()]
public class HeliBackWingSpin : MonoBehaviour
{
    
    public GameObject backFan;
    public float wingsSpeed = 1000;


    public virtual void Update()
    {
    

        backFan.transform.Rotate(wingsSpeed * Time.deltaTime, 180, 180);

    }
}
