using UnityEngine;

public class Animation_Controller : MonoBehaviour
{
    public Animator animatorController;
    public ANIMATION_STATES Curr_State;

    public void ChangeAnimationState(ANIMATION_STATES newState)
    {
        Curr_State = newState;
        // The animator's "State" integer equals the enum's numeric value, so reordering ANIMATION_STATES
        // changes which transitions fire.
        animatorController.SetInteger("State", (int)newState);
    }

    public void SetTriggerOfAnimator(string trigger)
    {
        animatorController.SetTrigger(trigger);
    }

}
