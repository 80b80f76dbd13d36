/*
 * Trigger zone that deactivates the outside music object while the player is inside it and
 * reactivates it on exit.
 */
using UnityEngine;

public class BGMusicGameplay : MonoBehaviour
{
	public GameObject outsideMusic;
	void OnTriggerEnter(Collider collidingObj)
    {
        if (collidingObj.tag == Constant.TAG.PLAYER)
        {
			outsideMusic.SetActive(false);
        }
    }
	void OnTriggerExit(Collider collidingObj)
    {
        if (collidingObj.tag == Constant.TAG.PLAYER)
        {
			outsideMusic.SetActive(true);
        }
    }
}
