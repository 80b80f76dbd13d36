/*
 * When an NPC or Penelope enters the trigger, this shows the HUD, advances the hint and swaps the
 * tutorial camera for the stun-gun tutorial. It also freezes that character by setting its
 * navigation speed and animator speed to zero.
 */
using UnityEngine;

public class PlayerMovementZero : MonoBehaviour {

    [SerializeField]
    GameObject cameraForStunTutorial;

    [SerializeField]
    GameObject stunnGunTutorial;

    public void OnTriggerEnter(Collider collidingObj)
    {
        if (collidingObj.tag == Constant.TAG.NPC || collidingObj.tag == Constant.TAG.Penelope)
        {
            FindObjectOfType<HUD>().HUD_Items.SetActive(true);
            FindObjectOfType<HintManager>().UpdateHint();
            cameraForStunTutorial.SetActive(false);
            stunnGunTutorial.SetActive(true);
            // StunGunTutorial.HideHandOnGuard sets both of these speeds back to 1 on the
            // NPC_Controller it finds.
            collidingObj.GetComponent<NPC_Controller>().NavAgent.speed = 0f;
            collidingObj.GetComponent<NPC_Controller>().npcAnimationController.animatorController.speed = 0f;

        }
    }
}
