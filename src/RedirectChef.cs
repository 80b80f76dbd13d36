/*
 * Ten seconds after the player enters the trigger, point1 is moved to point2's position; every
 * entry schedules another such move.
 */
using UnityEngine;

public class RedirectChef : MonoBehaviour {

    public GameObject point1;
    public GameObject point2;
    GameObject temp;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void OnTriggerEnter(Collider collision_obj)
    {
        if (collision_obj.gameObject.tag == Constant.TAG.PLAYER)
        {
            Invoke("ReplacePoints", 10);
        }
    }

    void ReplacePoints()
    {
        point1.transform.position = point2.transform.position;
    }




}
