/*
 * Detects the target for one NPC. A trigger volume starts a coroutine that casts a ray toward the
 * target every 0.4 s and, on a clear hit, raises an alert. An NPC-tagged controller plays a dog or
 * guard sound, switches the music to the chase track and turns its own detection off through
 * deactive and the collider until StartLookingForTarget turns it back on. A Penelope-tagged
 * controller instead alerts every NPC in the scene. An extra trigger sphere added in Start can be
 * switched on to widen detection.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LineOfSight : MonoBehaviour
{
    public NPCType enemytype;
    SoundManager soundMgr;
    public string Target_Tag;
    public GameObject pointForRaycast;
    public NPC_Controller NController;
    /// <summary>
    /// Set on the first alerting sighting and never cleared in this class, so the dog or guard
    /// sound is enabled only once.
    /// </summary>
    bool heySound;    
    public AudioSource chaseSound;

    /// <summary>
    /// While true, entering targets are ignored and a running search loop ends at its next check.
    /// </summary>
    public bool deactive;

    bool targetInLineOFSight;
    Coroutine locating;
    RaycastHit hit;

    SphereCollider additionalLineOfSight;

    private void Start()
    {
        soundMgr = FindObjectOfType<SoundManager>();
        // Extra trigger with radius 3.5 and its center 2.5 units down, disabled until
        // increaseLineOfSight.
        additionalLineOfSight = gameObject.AddComponent<SphereCollider>();
        additionalLineOfSight.radius = 3.5f;
        additionalLineOfSight.center = new Vector3(0, -2.5f, 0);
        additionalLineOfSight.enabled = false;
        additionalLineOfSight.isTrigger = true;


    }

    public void OnTriggerEnter(Collider collision_obj)
    {
        if (!deactive)
        {
            if (collision_obj.gameObject.tag == Target_Tag)
            {
                targetInLineOFSight = true;
                locating = StartCoroutine(locateTarget(collision_obj.gameObject));
            }
        }

    }

    IEnumerator locateTarget(GameObject target)
    {
        while (targetInLineOFSight && !deactive)
        {
            // Sight is rechecked every 0.4 s for as long as the target stays inside the volume and
            // no alert has deactivated this component.
            yield return new WaitForSeconds(.4f);

            // Aims 1 unit above the target's pivot with a 10 unit reach. Only a first hit on the
            // target itself counts, so anything in between blocks sight.
            if (Physics.Raycast(pointForRaycast.transform.position, new Vector3(target.transform.position.x, target.transform.position.y + 1f, target.transform.position.z) - pointForRaycast.transform.position, out hit, 10))
            {
                Debug.DrawRay(pointForRaycast.transform.position, (hit.point - pointForRaycast.transform.position), Color.green, 5);
                if (hit.collider.gameObject.tag == Target_Tag)
                {
                    if (NController.gameObject.tag == Constant.TAG.NPC)
                    {
                        if (!heySound)
                        {
                            if (enemytype == NPCType.DOG)
                                GameObject.FindGameObjectWithTag("DogSound").GetComponent<AudioSource>().enabled = true;
                            else
                                GameObject.FindGameObjectWithTag("GuardSound").GetComponent<AudioSource>().enabled = true;
                            heySound = true;
                        }
                        Alert(hit.collider.gameObject);
                    }

                    else if (NController.gameObject.tag == Constant.TAG.Penelope)
                    {
                        // This path never sets deactive, so while the target stays visible all
                        // NPCs are alerted again every 0.4 s.
                        PenelopeAlert(target);
                    }
                }
            }
        }
    }

    public void OnTriggerExit(Collider collision_obj)
    {

        if (collision_obj.gameObject.tag == Target_Tag)
        {
            targetInLineOFSight = false;
            // Guards against an exit with no earlier entry having started the loop.
            if (locating != null)
                StopCoroutine(locating);
        }

    }

    void PlayChaseSound()
    {
        if (GameObject.FindGameObjectWithTag("ChaseSound"))
            GameObject.FindGameObjectWithTag("ChaseSound").GetComponent<AudioSource>().enabled = true;
        if (GameObject.FindGameObjectWithTag(Constant.TAG.MUSIC))
            GameObject.FindGameObjectWithTag(Constant.TAG.MUSIC).GetComponent<AudioSource>().enabled = false;
    }

    public void StartLookingForTarget()
    {
        if (GameObject.FindGameObjectWithTag("ChaseSound"))
            GameObject.FindGameObjectWithTag("ChaseSound").GetComponent<AudioSource>().enabled = false;
        if (GameObject.FindGameObjectWithTag(Constant.TAG.MUSIC))
            GameObject.FindGameObjectWithTag(Constant.TAG.MUSIC).GetComponent<AudioSource>().enabled = true;
        deactive = false;
        GetComponent<Collider>().enabled = true;
    }

    void PenelopeAlert(GameObject targetObj)
    {
        // Moves the distraction waypoint to this spot, then raises each NPC's escapeRange to 2000
        // before alerting it.
        GameObject.Find(Constant.TAG.DISTRACT_WAY_POINT).transform.position = transform.position;
        GameObject[] NPCS = GameObject.FindGameObjectsWithTag(Constant.TAG.NPC);
        foreach (GameObject NPC in NPCS)
        {
            NPC.GetComponent<NPC_Controller>().escapeRange = 2000;
            NPC.GetComponent<NPC_Controller>().Alert(targetObj);
        }

    }
    void Alert(GameObject target)
    {
        // The chase music follows 0.5 s after the alert. Disabling the collider stops further
        // trigger events until StartLookingForTarget enables it again.
        Invoke("PlayChaseSound", 0.5f);
        deactive = true;
        GetComponent<Collider>().enabled = false;
        NController.Alert(target);
    }

    public void increaseLineOfSight()
    {
        // Both calls do nothing before Start has created the sphere.
        if (additionalLineOfSight)
        {
            additionalLineOfSight.enabled = true;
        }
    }
    public void decreaseLineOfSight()
    {
        if (additionalLineOfSight)
        {
            additionalLineOfSight.enabled = false;
        }
    }

}
