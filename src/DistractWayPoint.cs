using UnityEngine;

/// <summary>
/// A copy is placed where a guard is lured; when the distracted guard gets there it waits waitTime,
/// goes back to its route, and the copy goes away.
/// </summary>
public class DistractWayPoint : WayPoint
{
    void OnTriggerEnter(Collider collidingObj)
    {
        WayPointMovement movement = collidingObj.GetComponent<WayPointMovement>();
        if (movement != null && movement.isDistracted)
        {
            movement.redowayPointsMovementWithWait(waitTime);
            Destroy(gameObject);
        }
    }
}
