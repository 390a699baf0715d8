/*
 * Drives one helicopter, wayPoint1[0], which appears two seconds into play, flies between
 * HeliSpawn points and shoots at the player camera while it hovers. Update runs movement through
 * heliOne unless the game is paused, and heliOne starts the heliOneMove coroutine each frame to
 * fly, hover ten seconds and pick a random next point. The static isRotateTowardsPlayer flag is
 * set on arrival and cleared while flying, and it gates RotateTowardsPlayer, which turns the
 * helicopter and calls Shoot. Shoot raycasts toward the camera, lowers GameManager health on a hit
 * and schedules delay, which spawns one physics bullet through BulletFire.
 */
using UnityEngine;
using System.Collections;

[System.Serializable()]
public class HeliInstantiate2 : MonoBehaviour
{
    public Transform heli;
    public Transform[] heliStartPosition;
    public RaycastHit hit;
    public GameManager gameManager_var;        
    public GameObject bullet;
    public GameObject bulletPosition; 
    public int bulletSpeed;
    public float bulletLifeTime;

    /// <summary>
    /// This is the number of seconds of play time before the helicopter is first activated,
    /// compared against Time.time in heliOne.
    /// </summary>
    int instantiateTime = 2;
    int NUMBER_OF_HELI_POSITION = 7;
    int HeliStopTime;
    float nextHeliTime;
    int i;
    /// <summary>
    /// Index into HeliSpawn of the point being flown to; it starts at 1 and is later drawn from 0
    /// to 2, so HeliSpawn needs at least three entries.
    /// </summary>
    int randomNumber = 1;
    int way = 1;

    public bool bullet12,bullet121;
    bool isHeliInstantiate;
    bool isHeliMove;
    bool isHeliStop;

    bool isWayPointClear1,isWayPointClear2,isWayPointClear3,isWayPointClear4,isWayPointClear5;

    [System.NonSerializedAttribute] public static bool isRotateTowardsPlayer;
    [System.NonSerializedAttribute] public static bool isNextBox;
    public bool isWayPlus = true;

    public GameObject[] HeliSpawn;
    public GameObject[] wayPoint1, wayPoint2, wayPoint3, wayPoint4, wayPoint5;
    public GameObject heliGunPos;

    Transform Apache;
    public GameObject Player;

    [System.NonSerializedAttribute] public static int shoot2;
    [System.NonSerializedAttribute] public static bool isDrawBloodTexture;

    public virtual void Start() {
        isDrawBloodTexture = false;
        // The wayPoint2 group fires only while shoot2 is not zero.
        shoot2 = 2; 
    }

    /// <summary>
    /// Runs every frame; movement stops while paused, and shooting while paused or after game over,
    /// but turning toward the player keeps going.
    /// </summary>
    public virtual void Update () {
        if(!GameManager.isPause) heliOne();
        if(isRotateTowardsPlayer)
            RotateTowardsPlayer() ;
    }

    public virtual void Shoot()
    {
        Vector3 cameraPos = Camera.mainCamera.transform.position;
        Vector3 bulletDirection = cameraPos - heliGunPos.transform.position;
  
        // Casts from the gun toward the main camera; any hit schedules a bullet half a second
        // later, but only Player, Untagged or MainCamera hits cost health.
        if(Physics.Raycast(heliGunPos.transform.position,bulletDirection, out hit ))
        {  
            bullet12 = true;
            Invoke("delay",0.5f);

            if(hit.collider.tag == "Player" ||hit.collider.tag == "Untagged" || hit.collider.tag == "MainCamera" )
            {
             // Health drops 0.5 per call, and Shoot runs once per frame while aiming, so the loss
             // per second follows the frame rate.
             GameManager.MAX_HEALTH -= 0.5f;
                isDrawBloodTexture = true;
                
             }
               
                // These are editor debug lines: the shot in red and its reflection off the hit
                // surface in green.
                Vector3 outgoing = hit.point - this.transform.position;
                Vector3 reflectVector = Vector3.Reflect(outgoing, hit.normal);
                Debug.DrawLine(this.transform.position, hit.point, Color.red);
                Debug.DrawRay(hit.point, reflectVector, Color.green);
             }
  
    }
 

    public virtual void delay()
    {
        if (bullet12)
        {
            BulletFire();
            bullet12 = false;

        }
   
        // Cancels every other pending delay call, so the calls Shoot queued on consecutive frames
        // yield one bullet rather than one per frame.
        CancelInvoke("delay");
    }


    public virtual void BulletFire()
    {
        GameObject clone = Instantiate(bullet, bulletPosition.transform.position, bulletPosition.transform.rotation) as GameObject;

        Vector3 BulletDirection = GameObject.FindWithTag("MainCamera").transform.position - clone.transform.position;
        // The force grows with distance to the camera: 10 units away with bulletSpeed 50 gives 10
        // * 2 * 50 = 1000.
        clone.rigidbody.AddForce(BulletDirection * 2 * bulletSpeed);
        // Each bullet is removed two seconds after spawning, whether or not it hits.
        Destroy(clone.gameObject, 2.0f);
    }

    /// <summary>
    /// Unity also calls a method with this name in the editor when the component is added or reset;
    /// it returns the flight state to before the first spawn.
    /// </summary>
    public virtual void Reset()
    {
        // Heli dynamic variables
        HeliStopTime = 0;
        nextHeliTime = 0;
        instantiateTime = 2;
        isHeliInstantiate = false;
        isHeliMove = false;
        isHeliStop = false;
        randomNumber = 1;
        i = 0;
    }

    public virtual void heliOne()
    {
        if (Time.time > instantiateTime)
        {
            if (!isHeliInstantiate)
            {
                isHeliInstantiate = true;
                wayPoint1[0].gameObject.SetActive(true);
                // A stored SoundOn value of exactly "False" disables this helicopter's
                // AudioSource; any other value, including none, leaves it enabled.
                if(PlayerPrefs.GetString("SoundOn") == "False")
                ((AudioSource)wayPoint1[0].GetComponent(typeof(AudioSource))).enabled = false;
                isHeliMove = true;
           
            }
        }

        if (isHeliMove && wayPoint1[0].gameObject.activeSelf )
        {
            // A fresh coroutine starts each frame, and each one advances the flight by one frame's
            // step; only the two-second wait at the end outlives its frame.
            StartCoroutine(heliOneMove());
        }
    }
 

    public virtual void RotateTowardsPlayer()
    {
        if(!isWayPointClear1){
            Vector3 targetDir = Player.gameObject.transform.position - wayPoint1[0].transform.position;
            float step = 2 * Time.deltaTime;

            // RotateTowards turns at most step radians per call, so aiming follows the player at
            // up to 2 radians per second.
            Vector3 newDir = Vector3.RotateTowards(wayPoint1[0].transform.forward, targetDir, step, 0);

			wayPoint1[0].transform.rotation = Quaternion.LookRotation(newDir);
            // Fires only while the game is neither paused nor over.
            if(!GameManager.isPause &&  !GameManager.gameOver)
            Shoot();
        }

        if(isWayPointClear1 && !isWayPointClear2)
        {
            for (i = 0; i < wayPoint2.Length; i++) {
                Vector3 targetDir = Player.gameObject.transform.position - wayPoint2[i].transform.position;
                float step = 2 * Time.deltaTime;

                Vector3 newDir = Vector3.RotateTowards(wayPoint2[i].transform.forward, targetDir, step, 0);

                wayPoint2[i].transform.rotation = Quaternion.LookRotation(newDir);
                if(shoot2 != 0)
                    if(!GameManager.isPause &&  !GameManager.gameOver)
                        Shoot();
           }
        }

    }
 
    public virtual IEnumerator heliOneMove()
    {
     
        if (!isHeliStop)
        {
            isRotateTowardsPlayer = false;
            HeliMainWingSpinMachineGun.isWait = false;
            // Moves at 25 units per second toward the chosen point; MoveTowards lands exactly on
            // it, and the equality checks below rely on that.
            RotatetowardsTarget.rotateTowardPoint(HeliSpawn[randomNumber], wayPoint1[0]);
            wayPoint1[0].gameObject.transform.position = Vector3.MoveTowards(wayPoint1[0].gameObject.transform.position, HeliSpawn[randomNumber].transform.position, Time.deltaTime * 25);
        }

        if (!isHeliStop && wayPoint1[0].gameObject.transform.position == HeliSpawn[randomNumber].transform.position)
        {
            isRotateTowardsPlayer = true;
            // The next point is picked now so the helicopter heads to it after the hover; integer
            // Random.Range excludes 3, giving 0, 1 or 2.
            randomNumber = Random.Range(0, 3);
            isHeliStop = true;
            // The hover deadline is truncated to whole seconds: arriving at Time.time 12.7 gives
            // 22, so the hover lasts about 9.3 seconds.
            HeliStopTime = (int)(Time.time + 10);
        }

        if (Time.time > HeliStopTime && isHeliStop)
        {
            isRotateTowardsPlayer = false;
            RotatetowardsTarget.rotateTowardPoint(HeliSpawn[randomNumber],wayPoint1[0]);
            wayPoint1[0].gameObject.transform.position = Vector3.MoveTowards(wayPoint1[0].gameObject.transform.position, HeliSpawn[randomNumber].transform.position, Time.deltaTime * 25);
        }

        if (wayPoint1[0].gameObject.transform.position == HeliSpawn[randomNumber].transform.position && isHeliStop)
        {
            isRotateTowardsPlayer = true;
            // Keeps facing the player for two seconds, then clears isHeliStop so a later frame's
            // coroutine resumes moving.
            yield return new WaitForSeconds(2);
            isHeliStop = false;
        }
       
    }
}
