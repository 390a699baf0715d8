/*
 * Drives an enemy that first climbs, moving along its model's up axis until it is within
 * attackDist of player, then runs toward player2 and attacks. climbUp separates the two stages:
 * Update clears it on the first frame in range, and from then on only the run-and-attack branch
 * runs. Attack spawns a flame at posGo that lasts 0.07 seconds, casts a ray toward the object
 * named Capsule, and queues delay, which fires a bullet at the main camera. Health loss is fixed:
 * 0.08 from the static GameManager.MAX_HEALTH when the ray hits the Player tag, and 0.1 more when
 * delay fires.
 */
using UnityEngine;

[System.Serializable]
public class StairSoldierAI : MonoBehaviour
{
//--------------------- public variable starts ---------------
    public float attackDist = 0.1f;
    /// <summary>
    /// Running goes on while farther than attackDist from player2, and attack starts within
    /// runDistance: with attackDist 1 and runDistance 2, the soldier attacks from 2 units while
    /// still closing to 1.
    /// </summary>
    public float runDistance = 0.1f;
    public Transform player;
    /// <summary>
    /// Destination of the run stage, distinct from player, which only ends the climb.
    /// </summary>
    public Transform player2;
    public Transform target;
    public Transform checkHitByEnemy;
    
    /// <summary>
    /// bullet Variable
    /// </summary>
    public GameObject bullet;
    public GameObject bulletPosition;
    public int bulletSpeed;
    public float bulletLifeTime;
    public AnimationClip moveAnim;
    public AnimationClip attackAnim;
    public AnimationClip idleAnim;
    public AnimationClip runAnim;
    public AudioClip zombieFootStep;
    public AudioClip zombieAttack1;
    public AudioClip zombieAttack2;
    public Transform model;
    public bool bullet12;
    float tempspeed;
    public float localSpeed = 0.8f;
    public GameManager pauseCheck;
    public GameManager gameManager_var;
    /// <summary>
    /// True during the climb; once Update clears it, nothing in this class sets it back to true.
    /// </summary>
    public bool climbUp = true;
    public GameObject flame;
    public GameObject rocketPostion;
    public Transform posGo;
//------------------------ public variables end ---------------
    public void  Start()
    {
        tempspeed = localSpeed;
        model.animation[moveAnim.name].wrapMode = WrapMode.Loop;
        model.animation[attackAnim.name].wrapMode = WrapMode.Once;
    }

    public void  Update()
    {
        // A pause stops every clip on model and skips climb, run and attack.
        if (GameManager.isPause)
        {
            model.animation.Stop();
        }
        else
        {
            // With player health at zero or below the soldier idles, and the return skips both
            // stages.
            if (GameManager.MAX_HEALTH <= 0)
            {
                model.animation.Play(idleAnim.name);
                return;
            }
            if (Vector3.Distance(model.position, player.position) > attackDist && climbUp)
            {

                // Any of the three death clips makes the body fall: gravity is switched on and a
                // force of 10 pushes it toward negative world x each frame.
                if (model.animation.IsPlaying("Daying_on_belt") || model.animation.IsPlaying("Daying_squat") || model.animation.IsPlaying("Daying_on_back"))
                {
                    model.rigidbody.useGravity = true;
                    model.rigidbody.AddForce(-10, 0, 0);
                    model.animation.Stop(moveAnim.name);

                }
                else
                {
                    //Move Enemy from Humam Object
                    model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position - model.position), Time.deltaTime * 9.0f);
                    model.eulerAngles = new Vector3(0, model.eulerAngles.y, 0);
                    // The tilt was removed on the line above, so the model's up axis is world up
                    // and the soldier rises at localSpeed units per second.
                    var speed = model.TransformDirection(0, localSpeed, 0);
                    rigidbody.MovePosition(new Vector3(rigidbody.position.x, rigidbody.position.y, rigidbody.position.z) + speed * Time.deltaTime);
                    model.animation.Play(moveAnim.name);
                }

            }

            // The run and attack stage starts once the model is within attackDist of player and goes
            // on after the climb, wherever the run takes it.
            if (Vector3.Distance(model.position, player.position) <= attackDist || !climbUp)
            {
                // Clearing climbUp keeps this branch running even after the model leaves
                // attackDist of player.
                climbUp = false;
                model.animation.Stop(moveAnim.name);
                model.animation.Play(runAnim.name);
                rigidbody.constraints = RigidbodyConstraints.FreezePositionY;
                // Run leg: the model turns toward player2 and moves forward along its facing until
                // within attackDist.
                if (Vector3.Distance(model.position, player2.position) > attackDist)
                {
                    model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player2.position - model.position), Time.deltaTime * 9.0f);
                    model.eulerAngles = new Vector3(0, model.eulerAngles.y, 0);
                    var speed = model.TransformDirection(0, 0, localSpeed);
                    rigidbody.MovePosition(new Vector3(rigidbody.position.x, rigidbody.position.y, rigidbody.position.z) + speed * Time.deltaTime);
                }
                // Within runDistance of player2, the soldier faces the object named Player and
                // aims its ray at the object named Capsule.
                if (Vector3.Distance(model.position, player2.position) <= runDistance)
                {
                    target = GameObject.Find("Player").transform;
                    var dir = target.position - transform.position;
                    Quaternion rot = Quaternion.LookRotation(dir * 2.0f);

                    checkHitByEnemy = GameObject.Find("Capsule").transform;

                    rot.x = 0;
                    rot.z = 0;
                    transform.rotation = rot;

                    // localSpeed is not restored anywhere in this class, so after the first attack
                    // the run leg moves the body by zero even if player2 moves away.
                    localSpeed = 0;
                    model.animation.Stop(runAnim.name);
                    Attack();
                    rigidbody.constraints = RigidbodyConstraints.FreezeAll;
                }
            }
        }
    }

    public void  Attack()
    {
        GameObject flamePosition = null;
        if (!model.animation.IsPlaying(attackAnim.name) && !model.animation.IsPlaying("Daying_on_belt") && !model.animation.IsPlaying("MRG_Daying_squat") && !model.animation.IsPlaying("Daying_squat") && !model.animation.IsPlaying("Daying_on_back"))
        {
            // The flame is spawned only while neither the attack clip nor a death clip is playing;
            // otherwise flamePosition stays null.
            flamePosition = (GameObject)Instantiate(flame, posGo.transform.position, posGo.transform.rotation);
        }
        model.animation[attackAnim.name].layer = 1;
        model.animation.Play(attackAnim.name);
        // A spawned flame lasts 0.07 seconds, about four frames at 60 fps.
        Destroy(flamePosition, 0.07f);
        //============ synchronise attackAnim && idleAnim ================
        animation.CrossFade(idleAnim.name, 0.2f);
        model.animation.Stop(idleAnim.name);
        //================== end ===================

        var dir1 = checkHitByEnemy.transform.position - transform.position;
        RaycastHit hit;
        hit = new RaycastHit();
        var num = Random.Range(0, 5);
        // The ray has no length limit, and a hit on any collider queues delay half a second later.
        if (Physics.Raycast(transform.position, dir1, out hit))
        {
            bullet12 = true;
            Invoke("delay", 0.5f);


            if (hit.collider.tag == "Player")
            {
                // A fixed 0.08 per Player-tagged hit, taken on every frame Attack runs with that
                // result.
                GameManager.MAX_HEALTH -= 0.08f;

                var outgoing = hit.point - transform.position;
                var reflectVector = Vector3.Reflect(outgoing, hit.normal);
                Debug.DrawLine(transform.position, hit.point, Color.red);
                Debug.DrawRay(hit.point, reflectVector, Color.green);
            }

        }
    }
    public void  delay()
    {
        if (bullet12)
        {
            // This deduction applies whenever the ray hit anything, whatever its tag: a Player hit
            // costs 0.08 at once plus 0.1 half a second later, 0.18 in all.
            GameManager.MAX_HEALTH -= 0.1f;
            BulletFire();
            bullet12 = false;
        }
        // Cancels every pending delay call, so calls queued by several Attack frames fire one
        // bullet and deduct 0.1 once.
        CancelInvoke("delay");
    }

    public void  BulletFire()
    {
        GameObject bulletClone = (GameObject)Instantiate(bullet, bulletPosition.transform.position, bulletPosition.transform.rotation);

        // Force scales with distance to the main camera: 5 units away at bulletSpeed 10 gives a
        // force vector of length 100, and the clone is destroyed after 2 seconds.
        Vector3 dir = GameObject.FindWithTag("MainCamera").transform.position - bulletClone.transform.position;
        bulletClone.rigidbody.AddForce(dir * 2 * bulletSpeed);
        Destroy(bulletClone.gameObject, 2);
    }
}
