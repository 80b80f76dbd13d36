/*
 * A configurable checkpoint: on entry it can freeze the camera and hide the HUD, snaps the player
 * onto a marker and plays an animation trigger after a delay. It also schedules up to three timed
 * callbacks, which end the checkpoint, reveal a target and complete the level. EndCheckPoint
 * undoes the camera freeze and hands control back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AdvancedCheckpoint : CheckPoint
{
    public bool ShouldUpdateHint;
    public bool ShouldLevelComplete;
    public bool OpenDoor;
    public bool shouldStopCameraMovement;
    public bool HideHudUI;
    public bool shouldShowUI;
    /// <summary>
    /// Any negative value means no door; EndCheckPoint opens one only when OpenDoor is set and this
    /// is zero or more.
    /// </summary>
    public int doorID = -1;
    public float animationStartTime;
    public float CheckpointEndTime;
    public float TargetEnableTime;
    public float LevelCompleteTime;

    public GameObject playerPositionAtCheckPoint;
    public PLAYER_ANIMATION_TRIGGERS Animation_ToPlay = PLAYER_ANIMATION_TRIGGERS.EnterPassword;
    public GameObject TargetObj;
    public override void PerformAction()
    {
        base.PerformAction();
        if (shouldStopCameraMovement)
        {
            player_control.ShouldCameraMovementStop = true;
        }
        if (HideHudUI)
        {
            hud.HUD_Items.SetActive(false);
        }
        // Invoke finds these methods by name, so renaming EndCheckPoint, LevelComplete or
        // enableTargetObj stops them firing with no compile error.
        Invoke("EndCheckPoint", CheckpointEndTime);
        if (ShouldLevelComplete)
        {
            Invoke("LevelComplete", LevelCompleteTime);

        }
        if (TargetObj != null)
        {
            Invoke("enableTargetObj", TargetEnableTime);

        }
        player_control.transform.position = playerPositionAtCheckPoint.transform.position;
        player_control.transform.eulerAngles = playerPositionAtCheckPoint.transform.eulerAngles;
        StartCoroutine(PlayAnimationWithDelay(animationStartTime));
    }

    IEnumerator PlayAnimationWithDelay(float wait)
    {
        yield return new WaitForSeconds(wait);
        player_control.SetPlayerTrigger(Animation_ToPlay.ToString());

    }
    public void enableTargetObj()
    {
        TargetObj.SetActive(true);
    }
    public void EndCheckPoint()
    {
        if (OpenDoor && doorID >= 0)
        {
            FindObjectOfType<DoorManager>().OpenSpecificDoor(doorID);

        }

        // A HUD hidden at entry stays hidden unless shouldShowUI is also set, because the two
        // flags are independent.
        if (shouldShowUI)
        {
            hud.HUD_Items.SetActive(true);
        }
        player_control.EndCheckPointAction();
        if (shouldStopCameraMovement)
        {
            player_control.ShouldCameraMovementStop = false;
        }
    }

    public void LevelComplete()
    {
        player_control.ShowCompleteLevel();
    }
}
