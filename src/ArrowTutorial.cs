/*
 * Tutorial checkpoint that advances the hint, turns the player to this checkpoint's rotation and
 * points the guide arrow at a target; 3 seconds later it activates the target, advances the hint
 * again and returns control.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArrowTutorial : CheckPoint
{
	[SerializeField]
	private GameObject target;

	public override void PerformAction()
    {
		hintManager.UpdateHint ();
		player_control.myArrow.gameObject.SetActive (true);
		player_control.myArrow.target = target.transform;
		player_control.transform.eulerAngles = transform.eulerAngles;
        base.PerformAction();
        Invoke("EndCheckPoint", 3f);
    }

    void EndCheckPoint()
    {
		target.SetActive (true);
		hintManager.UpdateHint ();
		player_control.EndCheckPointAction ();
	}
}
