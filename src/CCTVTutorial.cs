/*
 * Tutorial trigger that takes control from the player for 3 seconds, then advances the hint,
 * points the arrow at the second next checkpoint, hides the first and returns control.
 */
using UnityEngine;

public class CCTVTutorial : PlayerTrigger
{
	private PlayerContoller pc;
    public override void OnTriggerEnter(Collider collidingObj)
    {
        base.OnTriggerEnter (collidingObj);
		pc = collidingObj.GetComponent<PlayerContoller> ();

		Invoke ("CamOff", 3f);
		pc.controller_3D.isAutoControled = true;
    }

	private void CamOff()
	{
		hint.UpdateHint ();
		pc.myArrow.target = nextCheckPoints [1].transform;
		pc.controller_3D.isAutoControled = false;
		nextCheckPoints [0].SetActive (false);
	}
}
