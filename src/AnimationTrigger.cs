using JoyStickNew;
using UnityEngine;

public class AnimationTrigger : CheckPoint {
	[SerializeField] private GameObject levelComplete;    //  gameobject enabled to complete the game level...
	[SerializeField] private GameObject TargetObj;
	private Quaternion angleToLookDoorUnlockMachine;


	public void OnTriggerEnter(Collider collidingObj) {       //  If the player collides with the checkpoint trigger, perform the checkpoint action..

		if (collidingObj.tag == Constant.TAG.PLAYER) {
			// Turning the collider off makes this trigger fire only once, so the action and the
			// delayed completion are never scheduled twice.
			GetComponent<Collider>().enabled = false;
			PerformAction();                    //  On PERFORM ACTION in checkpoint..
			angleToLookDoorUnlockMachine = Quaternion.LookRotation (levelComplete.transform.position - player_control.transform.position);
			// Keep only the yaw so the player turns on the spot without tilting toward a target
			// above or below.
			angleToLookDoorUnlockMachine.eulerAngles = new Vector3 (0, angleToLookDoorUnlockMachine.eulerAngles.y, 0);
			iTween.RotateTo (player_control.gameObject, angleToLookDoorUnlockMachine.eulerAngles, 0.1f);
			collidingObj.gameObject.GetComponent<Animation_Controller> ().SetTriggerOfAnimator (PLAYER_ANIMATION_TRIGGERS.RopeCutting.ToString ());
			// The 4 second delay lets the rope cutting animation play before levelComplete
			// appears.
			Invoke ("completeLevel",4f);
			if (TargetObj != null) {
				TargetObj.SetActive(true);
			}
		}
	}

	private void completeLevel() {
		levelComplete.SetActive(true);
	}
}
