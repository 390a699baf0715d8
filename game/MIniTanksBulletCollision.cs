/*
 * Destroys the bullet's own GameObject on its first collision, whatever it hits, so both branches
 * of the tag check end the same way.
 */
using UnityEngine;

[System.Serializable()]
public class MIniTanksBulletCollision : MonoBehaviour {

    public virtual void OnCollisionEnter(Collision other)
    {
        Destroy(this.gameObject);
        if (other.gameObject.tag == "Untagged" || other.gameObject.tag == "Capsule" || other.gameObject.tag == "MainCamera"|| other.gameObject.tag == "Metal")
        {
            Destroy(this.gameObject);
   

        }
        else
        {

            Destroy(this.gameObject);
        }
        
    }
}
