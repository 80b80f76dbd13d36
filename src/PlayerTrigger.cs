using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Checkpoint line. It fires once, then turns itself off and activates the next checkpoints.
/// </summary>
public class PlayerTrigger : MonoBehaviour
{

    protected HintManager hint;
    SoundManager soundMgr;

    public GameObject[] nextCheckPoints;

    [SerializeField]
    WayPointMovement waypointMovement;

    public bool isLevelCompleted;
    PlayerContoller playr_control;

    void Start()
    {
        // Needs an object tagged as the hint in the scene, or GetComponent is called on null.
        hint = GameObject.FindGameObjectWithTag(Constant.TAG.HINT).GetComponent<HintManager>();
        playr_control = FindObjectOfType<PlayerContoller>();
        soundMgr = FindObjectOfType<SoundManager>();
    }

    /// <summary>
    /// When Player Touches the line Hint text and Hint image Updates.
    /// </summary>
    /// <param name="collidingObj"></param>
    public virtual void OnTriggerEnter(Collider collidingObj)
    {
        if (collidingObj.tag == Constant.TAG.PLAYER)
        {

            soundMgr.PlaySound(SoundManager.SoundEfect.CHECKPOINT);
            if (waypointMovement != null)
                waypointMovement.enabled = true;

            if (hint != null)
                hint.UpdateHint();

            foreach (var item in nextCheckPoints)
            {
                item.SetActive(true);
            }

            // If the player enters the Gold/Diamond route it shows the Complete Level status.This statement is triggered once.
            if (isLevelCompleted)
            {
                // The one-second delay lets the checkpoint sound play before the complete screen
                // appears.
                playr_control.Invoke("ShowCompleteLevel", 1);
            }

            // Turning the collider off makes this trigger fire once only.
            GetComponent<Collider>().enabled = false;
        }
    }


}
