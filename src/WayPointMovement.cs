using DarkArtsStudios.ScreenshotCreator;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class WayPointMovement : MonoBehaviour
{
    public bool isDeactive;
    public int nextLocation = -1;
    private int currentLocation = -1;
    public bool isLoop;
    public bool isDog;
    public GameObject NPC_Obj;
    private UnityEngine.NavMeshAgent NavAgent;
    public WayPoint[] wayPointsData;
    public bool isDistracted;
    private Vector3 randomPosition;

    private Animation_Controller npc_animationcontroller;
    private NPC_Controller npc_controller;
    private WayPoint distract_wayPoint;

    private void Awake()
    {
        NavAgent = GetComponent<UnityEngine.NavMeshAgent>();
        npc_animationcontroller = GetComponent<Animation_Controller>();
        npc_controller = GetComponent<NPC_Controller>();
        
    }
    private void Start()
    {
        Init(wayPointsData);
    }
    public void Init(WayPoint[] pWayPointsData, bool pIsloop = true, float startDelay = 1f)
    {
        isLoop = pIsloop;
        wayPointsData = pWayPointsData;
        // An empty route starts no movement.
        if (wayPointsData.Length > 0)
            StartCoroutine(Move(startDelay));
    }
    public void Deactivate() { isDeactive = true; }

    private void OnTriggerEnter(Collider objCollider)
    {
        // Only the waypoint currently targeted counts; passing through any other waypoint, or any
        // before the first move, is ignored.
        if (objCollider.gameObject.tag == Constant.TAG.WAY_POINT && nextLocation >= 0 && objCollider.gameObject == wayPointsData[nextLocation].gameObject)
        {
            if (!npc_controller.isAlert)
            {
                // Disable this waypoint's collider so the reach logic runs only once per visit.
                // MoveToNextPosition enables the collider again when this waypoint becomes the
                // target.
                objCollider.GetComponent<BoxCollider>().enabled = false;
                npc_animationcontroller.ChangeAnimationState(objCollider.GetComponent<WayPoint>().Animation_OnReach_WayPoint);
                // Turn the model to the waypoint's own world rotation.
                lookAtTarget(wayPointsData[nextLocation].transform.eulerAngles, 0.2f, false); //So NPC looks at it's current waypoints gameobject when it collides with it.

                // With a single waypoint the character stays where it arrived.
                if (wayPointsData.Length > 1)
                {
                    StartCoroutine(Move(wayPointsData[nextLocation].waitTime));
                }
            }
        }
    }
    public IEnumerator Move(float waitTime)
    {
            yield return new WaitForSeconds(waitTime);
        // While deactivated, wait the same time again and retry, so movement resumes after
        // isDeactive is cleared.
        if (!isDeactive)
            MoveToNextPosition();
        else
            StartCoroutine(Move(waitTime));
    }
   
    private void MoveToNextPosition()
    {
        if (wayPointsData.Length <= 0)
            return;
        // A move queued while stunned or distracted leaves the character where it is going; the
        // route goes on when the distraction ends (redowayPointsMovementWithWait).
        if (!npc_controller.stunned && !isDistracted)
        {
            if (nextLocation == wayPointsData.Length - 1 && isLoop)
            {
                // Reset to -1 so the increment below lands on index 0 and the loop starts again.
                currentLocation = nextLocation = -1;
            }
            else if (nextLocation == wayPointsData.Length - 1)
                return;

            currentLocation = nextLocation;
            nextLocation++;
            wayPointsData[nextLocation].GetComponent<BoxCollider>().enabled = true;
            NavAgent.speed = wayPointsData[nextLocation].Navmesh_speed;
            npc_animationcontroller.ChangeAnimationState(wayPointsData[nextLocation].Animation_toReach_WayPoint);
            npc_animationcontroller.animatorController.speed = wayPointsData[nextLocation].Animation_Speed;
            // A local rotation of zero realigns the model with its parent while it walks.
            lookAtTarget(Vector3.zero, 0.2f, true);

            if (NavAgent.enabled)
            {
                NavAgent.SetDestination(wayPointsData[nextLocation].transform.position);
            }
        }
        


    }
    public void Distract(Vector3 pointForDistraction)
    {
        if (!npc_controller.isAlert && !npc_controller.stunned)
        {
            if (isDog)
            {
                GameObject.FindGameObjectWithTag("DogSound").GetComponent<AudioSource>().enabled = true;
            }
            
            GameObject go = GameObject.FindGameObjectWithTag(Constant.TAG.DISTRACT_WAY_POINT);
            distract_wayPoint = Instantiate(go).GetComponent<DistractWayPoint>(); //add distract wayPoints in ref variable



            distract_wayPoint.transform.position = pointForDistraction; //set the distract wayPoint to player(Bottle) position
            NavAgent.SetDestination(distract_wayPoint.transform.position); //set navAgent destination to player(Bottle) position
            // Step back one waypoint so that the next MoveToNextPosition increments to the same
            // waypoint the character was heading to before the distraction. Before the first move
            // (-1) it is left as is, so resuming starts at index 0.
            if (nextLocation >= 0)
                nextLocation--;
            npc_controller.lineOfSight.increaseLineOfSight();
            NavAgent.speed = distract_wayPoint.Navmesh_speed;
            npc_animationcontroller.ChangeAnimationState(distract_wayPoint.Animation_toReach_WayPoint);
            if (isDog)
            {
                distract_wayPoint.gameObject.layer = 19;
                // Dogs move faster than the distract waypoint's speed; for example, 2 becomes 3.
                NavAgent.speed *= 1.5f;
            }
            isDistracted = true;
            lookAtTarget(Vector3.zero, 0.2f, true);
        }
    }

    public void redowayPointsMovementWithWait(float t = 0)
    {
        isDistracted = false;
        npc_controller.lineOfSight.decreaseLineOfSight();
        Debug.Log("Objectname is "+ gameObject.name+ " and Value to time is "+ t);
        // Objects with this tag do not resume their route, but the alert still ends.
        if(this.gameObject.tag!= Constant.TAG.Penelope)
            StartCoroutine(Move(t));
        FindObjectOfType<GameManager>().AlertModeOff();
    }

    private void lookAtTarget(Vector3 targetAngle, float time, bool isLocal)
    {
        // Rotation is skipped when no model object is assigned.
        if (NPC_Obj != null)
            iTween.RotateTo(NPC_Obj, iTween.Hash("rotation", targetAngle, "time", time, "islocal", isLocal));
    }
}
