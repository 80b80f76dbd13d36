/*
 * Security camera that sweeps its yaw back and forth. When a tagged target enters its trigger in
 * clear line of sight, it sends the nearest non-stunned NPC to that spot and switches the game to
 * alert mode. The sweep pauses for every camera at once through a static flag.
 */
using UnityEngine;

public class CCTV : MonoBehaviour
{
    public string Target_Tag;
    public GameObject pointForRaycast;
    public GameObject[] waypointMovement;
    /// <summary>
    /// Static, so setting it freezes every CCTV instance together.
    /// </summary>
    public static bool shouldStopCameraMovement;
    public float movementSpeed = 2f;
    public float rotationLimit = 50f;
    int nearest_NPC_wayPoint;
    float feedForCameraMovement;
    public GameManager mGameManager;
    // Use this for initialization
    void Start()
    {
        if (mGameManager == null)
        {
            mGameManager = FindObjectOfType<GameManager>();
            Debug.Log("GameManager has been assigned.");
        }
        feedForCameraMovement = 0f;
    }

    // Update is called once per frame
    void Update()
    {
        if (!shouldStopCameraMovement)
        {
            feedForCameraMovement += Time.deltaTime;
            // Yaw is sin(t × movementSpeed) × rotationLimit, so with the defaults 2 and 50 it
            // swings between -50 and 50 degrees, one full cycle about every 3.14 seconds.
            transform.eulerAngles
                = new Vector3(transform.eulerAngles.x, Mathf.Sin(feedForCameraMovement * movementSpeed) * rotationLimit, transform.eulerAngles.z);
        }
    }
    public void OnTriggerEnter(Collider collision_obj)
    {
        if (collision_obj.gameObject.tag == Target_Tag)
        {
            RaycastHit hit;
            // Aims one unit above the target's pivot, up to 20 units away; the target counts as
            // seen only if the first thing hit carries the target tag.
            if (Physics.Raycast(pointForRaycast.transform.position, new Vector3(collision_obj.gameObject.transform.position.x, collision_obj.gameObject.transform.position.y + 1, collision_obj.gameObject.transform.position.z) - pointForRaycast.transform.position, out hit, 20f))
            {
                if (hit.collider.gameObject.tag == Target_Tag)
                {
                    nearest_NPC_wayPoint = -1;
                    // Replaces the inspector array with every object tagged NPC at this moment.
                    waypointMovement = GameObject.FindGameObjectsWithTag(Constant.TAG.NPC);
                    if (waypointMovement.Length > 0 && !waypointMovement[0].GetComponent<NPC_Controller>().stunned)
                    {
                        nearest_NPC_wayPoint = 0;
                    }
                    // Picks the closest NPC that isn't stunned, and because of >= a tie goes to
                    // the later index. The value stays -1 if all are stunned or none exist, and
                    // then nothing happens.
                    for (int i = 0; i < waypointMovement.Length - 1; i++)
                    {
                        if (!waypointMovement[i + 1].GetComponent<NPC_Controller>().stunned
                            && (nearest_NPC_wayPoint == -1
                            || CalculateDistance(waypointMovement[nearest_NPC_wayPoint].transform.position, hit.collider.gameObject.transform.position)
                            >= CalculateDistance(waypointMovement[i + 1].transform.position, hit.collider.gameObject.transform.position))
                            )
                        {
                            nearest_NPC_wayPoint = i + 1;
                        }
                    }
                    if (nearest_NPC_wayPoint >= 0)
                    {
                        waypointMovement[nearest_NPC_wayPoint].GetComponent<WayPointMovement>().StopAllCoroutines();
                        waypointMovement[nearest_NPC_wayPoint].GetComponent<WayPointMovement>().Distract(hit.transform.position);
                        mGameManager.AlertModeOn();
                    }

                }
            }
        }
    }

    /// <summary>
    /// Vector3.Distance is already non-negative, so the Abs leaves it unchanged.
    /// </summary>
    float CalculateDistance(Vector3 point1, Vector3 point2)
    {
        return Mathf.Abs(Vector3.Distance(point1, point2));
    }
}
