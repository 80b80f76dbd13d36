using UnityEngine;

public class NPCAnimationController : MonoBehaviour
{
    public Animator animatorController;
    public NPC_STATES Curr_State;

    public void ChangeAnimationState(NPC_STATES newState)
    {
        Curr_State = newState;
        // The animator's "State" integer equals the enum's numeric value, so reordering NPC_STATES
        // changes which transitions fire.
        animatorController.SetInteger("State", (int)newState);
    }

}
