/*
 * Hides its own game object once givenTime seconds have passed after it starts.
 */
using UnityEngine;

public class DisableObject : MonoBehaviour {
	public float givenTime=2f;
	// Use this for initialization
	void Start () {
		Invoke ("DisableGameObject", givenTime);
	}
	
	void DisableGameObject () {
		this.gameObject.SetActive (false);
	}
}
