/*
 * A thrown toy that distracts an NPC. While enabled, it checks every 0.5 s until its rigidbody's
 * speed drops to 1.3 or below. It then ends the player's checkpoint action. If an NPC touched the
 * toy, it plays a squeak and, 0.4 s later, freezes the toy and sends that NPC's WayPointMovement
 * to the toy's position. When should_Destroy is set, the toy destroys itself after selfDestroyTime
 * seconds.
 */
using UnityEngine;
using System.Collections;

public class Toy : MonoBehaviour {

    [SerializeField]
    int selfDestroyTime;

    [SerializeField]
    bool should_Destroy;

    WayPointMovement npcToDistract;
	// Use this for initialization
	void OnEnable () {
        StartCoroutine(CheckDistract());
        if(should_Destroy)
        Invoke("SelfDestroy", selfDestroyTime);
    }
	

    IEnumerator CheckDistract()
    {
        yield return new WaitForSeconds(0.5f);
        // Example: at speed 2.0 the check runs again after another 0.5 s; at 1.0 the toy counts as
        // settled and the code continues. Each repeat starts a new coroutine and ends the current
        // one.
        if (GetComponent<Rigidbody>().velocity.magnitude > 1.3f)
        {
            StartCoroutine(CheckDistract());
            yield break;
        }
        FindObjectOfType<PlayerContoller>().EndCheckPointAction();

        if (npcToDistract != null)
        {
            FindObjectOfType<SoundManager>().PlaySound(SoundManager.SoundEfect.SQUEAKYTOY_SOUND);
            Invoke("distractWithTime", 0.4f);
        }
    }

    void distractWithTime()
    {
        // Making the body kinematic stops physics from moving the toy away from the spot the NPC
        // is sent to.
        GetComponent<Rigidbody>().isKinematic = true;
        // The NPC's WayPointMovement coroutines are stopped before Distract starts the
        // distraction.
        npcToDistract.StopAllCoroutines();    
        npcToDistract.Distract(this.transform.position);
    }

    void SelfDestroy()
    {
        Destroy(this.gameObject);
    }

    void OnTriggerEnter(Collider CollidingObj)
    {
        // Only the first NPC that touches the toy is remembered; later ones are ignored.
        if (CollidingObj.tag == Constant.TAG.NPC && npcToDistract == null)
        {
            npcToDistract = CollidingObj.GetComponent<WayPointMovement>();
            return;
        }
    }
}
