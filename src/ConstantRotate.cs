using UnityEngine;

public class ConstantRotate : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Turns -10 degrees on Y every 80 seconds, looping linearly forever.
		iTween.RotateBy (this.gameObject, iTween.Hash ("y", -10, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.loop, "time", 80f));
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
