/*
 * Drives one enemy soldier that walks its model toward player and, once within attackDist, faces
 * it and calls Attack on every frame it stays in range. Attack casts a ray from this object toward
 * the object named Capsule, takes healthreduce off the static GameManager.MAX_HEALTH when a
 * Player-tagged collider is hit, and queues delay, which fires one physics bullet at the main
 * camera through BulletFire. Start keeps the walking speed in tempspeed so Update can restore it
 * after attack range zeroes localSpeed. Start also mutes the EnemyFireSound object until
 * EnemySound unmutes it 3 seconds later, and a pause or non-positive MAX_HEALTH halts all of this.
 */
using UnityEngine;

[System.Serializable]
public class SoldierAI2 : MonoBehaviour
{

    //--------------------- public variable starts ---------------

    public GameManager gamemanger;

    /// <summary>
    /// bullet Variable
    /// </summary>
    public GameObject bullet;
    public GameObject bulletPosition;
    public int bulletSpeed;
    public float bulletLifeTime;
    /// <summary>
    /// SoldierAi script variable and many things are mentioned
    /// such as spped of SoldierAi,
    /// attackDist max the distance between the player
    /// and Soldier AI
    /// </summary>
    ///  
    public float attackDist = 0.1f;
    /// <summary>
    /// Static, so this flag is shared by all SoldierAI2 instances; Start resets it and each Attack
    /// raises it.
    /// </summary>
    [System.NonSerialized]
    public static bool isBloodDraw = false;
    public GameObject FireEfect;
    public Transform player;
    public Transform target;
    public Transform checkHitByEnemy;
    public float healthreduce;
    public AnimationClip moveAnim;
    public AnimationClip attackAnim;
    public AnimationClip idleAnim;
    /// <summary>
    /// Set when Attack's ray hits and cleared once delay has fired, limiting each queued burst to
    /// one bullet.
    /// </summary>
    public bool bullet12;
    public AudioClip zombieFootStep;
    public AudioClip zombieAttack1;
    public AudioClip zombieAttack2;
    public Transform model;
    /// <summary>
    /// Inspector walking speed saved in Start and copied back into localSpeed by the walk branch.
    /// </summary>
    float tempspeed;
    public float localSpeed = 0.8f;
    public GameManager pauseCheck;
    public GameManager gameManager_var;
    public GameObject flame;
    public GameObject rocketPostion;
    public Transform posGo;
    /// <summary>
    /// for afect the  animation  take cover 
    /// </summary>
    bool takeCover = true;
    public AnimationClip takeCoverAnim;

    //------------------------ public variables end ---------------

    public void Start()
    {
        FireEfect.SetActive(false);
        isBloodDraw = false;
        tempspeed = localSpeed;
        // The walk clip loops while Update keeps calling Play each frame; the attack clip stops
        // after a single pass.
        model.animation[moveAnim.name].wrapMode = WrapMode.Loop;
        model.animation[attackAnim.name].wrapMode = WrapMode.Once;
        // EnemySound is called by name 3 seconds from now, and until then the fire sound stays
        // muted by the next line.
        Invoke("EnemySound", 3);
        GameObject.Find("EnemyFireSound").audio.mute = true;
    }

    public void Update()
    {
        // A pause stops every clip on model and skips movement and attack for this frame.
        if (GameManager.isPause)
        {
            model.animation.Stop();
        }
        else
        {

            // With the player's health at zero or below, the soldier plays idle, mutes the fire
            // sound and returns before moving or attacking.
            if (GameManager.MAX_HEALTH <= 0)
            {
                model.animation.Play(idleAnim.name);
                GameObject.Find("EnemyFireSound").audio.mute = true;
                return;
            }

            if (Vector3.Distance(model.position, player.position) > attackDist)
            {
                // While a death clip plays, the walk clip is stopped and the body is not moved.
                if (model.animation.IsPlaying("Daying_on_belt") || model.animation.IsPlaying("Daying_squat"))
                {
                    model.animation.Stop(moveAnim.name);
                }
                else
                {
                    //Move Enemy from Humam Object                    
                    model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position - model.position), Time.deltaTime * 9.0f);
                    // Only the yaw is kept, so the soldier stays upright when player is above or
                    // below it.
                    model.eulerAngles = new Vector3(0, model.eulerAngles.y, 0);
                    // With localSpeed 0.8 at 60 fps, the model moves about 0.013 units per frame;
                    // the speed that attack range zeroed comes back here.
                    localSpeed = tempspeed;
                    var speed = model.TransformDirection(0, 0, localSpeed);
                    rigidbody.MovePosition(new Vector3(rigidbody.position.x, rigidbody.position.y, rigidbody.position.z) + speed * Time.deltaTime);
                    model.animation.Play(moveAnim.name);
                }

            }

            // In range, the soldier faces the object found by the name Player and aims Attack's
            // ray at the object named Capsule.
            if (Vector3.Distance(model.position, player.position) <= attackDist)
            {
                target = GameObject.Find("Player").transform;
                var dir = target.position - transform.position;
                Quaternion rot = Quaternion.LookRotation(dir * 2.0f);
                checkHitByEnemy = GameObject.Find("Capsule").transform;

                rot.x = 0;
                rot.z = 0;
                transform.rotation = rot;
               
                // The walk above restores localSpeed once the player is out of range again.
                localSpeed = 0;

                // Attack runs on every in-range frame, so its ray and health loss repeat: at 60
                // fps with healthreduce 0.01, one second in range removes 0.6 from MAX_HEALTH if
                // every ray hits the player.
                Attack();
            }
            else
            {
                // Out of range, all rigidbody motion is frozen every frame, after the walk step
                // has queued its MovePosition.
                rigidbody.constraints = RigidbodyConstraints.FreezeAll;
            }
        }
    }

    /// <summary>
    /// Update in this class calls none of these three; they take effect only when called directly
    /// or by name.
    /// </summary>
    public void takeCoverAnimation()
    {
        model.animation.Play(takeCoverAnim.name);
    }
    public void takeCoverTrue()
    {
        takeCover = true;
    }
    public void takeCoverFalse()
    {
        takeCover = false;
    }




    public void Attack()
    {
        isBloodDraw = true;
        // Layer 1 is set only while neither the attack clip nor a death clip is playing; Play
        // below runs either way.
        if (!model.animation.IsPlaying(attackAnim.name) && !model.animation.IsPlaying("Daying_on_belt") && !model.animation.IsPlaying("MRG_Daying_squat") && !model.animation.IsPlaying("Daying_squat"))
        {
            model.animation[attackAnim.name].layer = 1;
        }
        model.animation.Play(attackAnim.name);

        //============ synchronise attackAnim && idleAnim ================
        animation.CrossFade(idleAnim.name, 0.2f);
        model.animation.Stop(idleAnim.name);
        //================== end ===================

        var dir1 = checkHitByEnemy.transform.position - transform.position;
        RaycastHit hit;
        hit = new RaycastHit();
        var num = Random.Range(0, 5);
        // Any hit, whatever its tag, schedules delay half a second later; only a Player-tagged hit
        // costs health now.
        if (Physics.Raycast(transform.position, dir1, out hit))
        {
            bullet12 = true;
            Invoke("delay", 0.5f);


            if (hit.collider.tag == "Player")
            {
                // Not clamped, so repeated hits can push MAX_HEALTH below zero, which Update
                // treats as zero.
                GameManager.MAX_HEALTH -= healthreduce;

                var outgoing = hit.point - transform.position;
                var reflectVector = Vector3.Reflect(outgoing, hit.normal);
                Debug.DrawLine(transform.position, hit.point, Color.red);
                Debug.DrawRay(hit.point, reflectVector, Color.green);
            }

        }
    }
    public void delay()
    {
        if (bullet12)
        {
            BulletFire();
            bullet12 = false;
        }
        // Cancels all pending delay calls, so several queued within half a second produce a single
        // bullet.
        CancelInvoke("delay");
    }

    public void BulletFire()
    {
        GameObject bulletClone = (GameObject)Instantiate(bullet, bulletPosition.transform.position, bulletPosition.transform.rotation);

        // Force is 2 × bulletSpeed × the offset to the main camera, so it grows with distance: 5
        // units away at bulletSpeed 10 gives a vector of length 100.
        Vector3 dir = GameObject.FindWithTag("MainCamera").transform.position - bulletClone.transform.position;
        bulletClone.rigidbody.AddForce(dir * 2 * bulletSpeed);
        // Each bullet clone is destroyed 2 seconds after it is spawned.
        Destroy(bulletClone.gameObject, 2);
    }

    public void EnemySound()
    {
        GameObject.Find("EnemyFireSound").audio.mute = false;
    }

}
