/*
 * Guides the stun gun tutorial in two steps, tracked by hasAim and hasShoot. Once StunGun reports
 * aiming, LateUpdate advances the hint and moves the hand pointer from the stun button to the
 * guard. StunShootTutorial, on a mouse press after aiming, hides the pointer, restores the guard's
 * movement and animation speed and forces the NPC's mouse-down input. Each step runs only once
 * because its flag stays set.
 */
using UnityEngine;

public class StunGunTutorial : MonoBehaviour {

    [SerializeField]
    GameObject HandForStunBtn;

    [SerializeField]
    GameObject HandForStunGuard;
    NPC_Controller npcController;
    bool hasAim;
    bool hasShoot;
    StunGun stungun;
	// Use this for initialization
	void Start () {
        
	     hasAim = false;
        hasShoot = false;
        // The first NPC_Controller found is the one this tutorial resumes and forces the click on.
        npcController = FindObjectOfType<NPC_Controller>();
        stungun = FindObjectOfType<StunGun>();
	
	}

	
	// Update is called once per frame
	void LateUpdate () {
	    
	 if(stungun.is_aiming && !hasAim)
        {
            FindObjectOfType<HintManager>().UpdateHint();
            hasAim = true;
            ShowHandOnGuard();
        }
	}

    public void StunShootTutorial()
    {
        // Needs a left click on the same frame this is called; before aiming, or after the shot,
        // it does nothing.
        if(hasAim && !hasShoot && Input.GetMouseButtonDown(0) )
        {
            
            hasShoot = true;
            HideHandOnGuard();
            npcController.ForceMouseDownForTutorial(); //Using force input option
        }
    }

    public void ShowHandOnGuard()
    {
        HandForStunBtn.SetActive(false);
        HandForStunGuard.SetActive(true);
    }

    public void HideHandOnGuard()
    {
        // Sets back to 1 the navigation and animator speeds that PlayerMovementZero sets to 0.
        npcController.NavAgent.speed = 1f;
        npcController.npcAnimationController.animatorController.speed = 1f;
        HandForStunGuard.SetActive(false);       
    }
}
