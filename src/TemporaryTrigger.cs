using UnityEngine;

/// <summary>
/// Checkpoint with a single next target. It can point the arrow somewhere new and turns off its
/// whole object after use.
/// </summary>
public class TemporaryTrigger : MonoBehaviour {
    HintManager hint;
    SoundManager soundMgr;

    public GameObject nextCheckPoint;

    [SerializeField]
    WayPointMovement waypointMovement;

    public bool isLevelCompleted;
    PlayerContoller playr_control;

    public bool shouldArrowRedirect;
    public Transform ArrowNewTarget;
	// Use this for initialization
	void Start () {
        hint = GameObject.FindGameObjectWithTag(Constant.TAG.HINT).GetComponent<HintManager>();
        playr_control = FindObjectOfType<PlayerContoller>();
        soundMgr = FindObjectOfType<SoundManager>();
    }
	
	// Update is called once per frame
	void Update () {
	
	}


    public virtual void OnTriggerEnter(Collider collidingObj)
    {
        if (collidingObj.tag == Constant.TAG.PLAYER)
        {
			if(shouldArrowRedirect && ArrowNewTarget!=null)
		 {
			// The arrow is pointed at the new target before the checkpoint goes inactive.
			collidingObj.GetComponent<PlayerContoller>().myArrow.target = ArrowNewTarget;
    	    }
            soundMgr.PlaySound(SoundManager.SoundEfect.CHECKPOINT);
            if (waypointMovement != null)
                waypointMovement.enabled = true;
            
            hint.UpdateHint();

            // This need to activate dynamically in the next level.so no need to set gameobject.
            if (nextCheckPoint)
                nextCheckPoint.SetActive(true);

            // If the player enters the Gold/Diamond route it shows the Complete Level status.This statement is triggered once.
            if (isLevelCompleted)  
            {            
                // A two-second delay, longer than PlayerTrigger's one second.
                playr_control.Invoke("ShowCompleteLevel", 2);
			}

            // The whole object is deactivated, not just its collider, so this can never fire
            // again.
            gameObject.SetActive(false);
        }
    }

}
