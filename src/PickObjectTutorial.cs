/*
 * A checkpoint that stops the player for a pick-up tutorial. PerformAction saves the player's
 * position, moves the player to a set spot, enables the target collider and shows the tutorial UI.
 * TapOnScreen returns the player to the saved position, ends the checkpoint action and hides both
 * the tutorial and this object.
 */
using UnityEngine;

public class PickObjectTutorial : CheckPoint {
    [SerializeField]
    GameObject tutorialUI;

    [SerializeField]
    GameObject PlayerPositionAtCheckpoint;

    [SerializeField]
    Collider targertCollider;

    Vector3 playerResetPosition;

    public override void PerformAction()
    {
        
        targertCollider.enabled = true;
        // Saved here so TapOnScreen can put the player back exactly where the checkpoint was
        // reached.
        playerResetPosition = player_control.transform.position;
        player_control.transform.position = PlayerPositionAtCheckpoint.transform.position;
        tutorialUI.SetActive(true);
        hintManager.UpdateHint();
        base.PerformAction();
    }

    public void TapOnScreen()
    {
        player_control.transform.position = playerResetPosition;
        player_control.EndCheckPointAction();     
        tutorialUI.SetActive(false);
        gameObject.SetActive(false);
    }

}
