using UnityEngine;

/// <summary>
/// Per-point patrol settings: wait time, agent and animation speed, and animations for walking to
/// and arriving at the point.
/// </summary>
public class WayPoint : MonoBehaviour
{
	//inspector variables
	public float waitTime;
	public float Navmesh_speed;
	public float Animation_Speed = 1;
	public ANIMATION_STATES Animation_toReach_WayPoint = ANIMATION_STATES.WALK; //Animation to play while enemy walks to the WayPoint
	public ANIMATION_STATES Animation_OnReach_WayPoint; //Animation to play when enemy reaches the WayPoint
	public ANIMATION_STATES_DETECTION playerDetection;
}
