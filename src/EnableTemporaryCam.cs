/*
 * When the player enters this trigger, it plays the checkpoint sound, can retarget the player's
 * arrow, and shows a temporary camera through chained Invoke calls: the camera turns on 0.5 s
 * after entry and off 3.5 s later, then the hint updates and this object gives way to
 * enableGameObj.
 */
using UnityEngine;

public class EnableTemporaryCam : MonoBehaviour {

    private HintManager hint;
    private SoundManager soundMgr;

    public GameObject temporaryCam;
    public GameObject colliderObj;
    public GameObject enableGameObj;

    public bool shouldArrowRedirect;
    public Transform ArrowNewTarget;
    void Start () {

        hint = GameObject.FindGameObjectWithTag(Constant.TAG.HINT).GetComponent<HintManager>();
        soundMgr = FindObjectOfType<SoundManager>( );
    }

    public virtual void OnTriggerEnter(Collider collidingObj) {    //  event trigger upon collision...

        if ( collidingObj.tag == Constant.TAG.PLAYER  ) {

            soundMgr.PlaySound(SoundManager.SoundEfect.CHECKPOINT);   //  play checkpoint music...
            if (shouldArrowRedirect && ArrowNewTarget != null)
            {
                collidingObj.GetComponent<PlayerContoller>().myArrow.target = ArrowNewTarget;
            }

            // Without a temporary camera, DisableCam never runs, so the hint and the objects stay
            // unchanged.
            if (temporaryCam) {

                Invoke("EnableCam",0.5f);
             
            }
        }
    }

    void EnableCam() {
        temporaryCam.SetActive(true);
		Invoke ("DisableCam", 3.5f);
    }
	void DisableCam () {
		temporaryCam.SetActive(false);
		if (colliderObj) {
			colliderObj.SetActive (false);
		}
        hint.UpdateHint();
		gameObject.SetActive (false);
		if (enableGameObj) {
			enableGameObj.SetActive (true);
		}
	}
}
