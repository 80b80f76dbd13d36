/*
 * Countdown alarm started from Awake: a timer blinks the red beeper once a second and counts down.
 * If it reaches zero first, the CCTV alarm sounds and the bathroom guard heads for the player.
 * Reaching this checkpoint disables the machine and plays the password animation. The green beeper
 * replaces the red one at 6 s, and at 7 s the dress is revealed and the parent object hidden.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ClosetAlarmOff : CheckPoint
{
    [SerializeField]
    private Text counterText;

    [SerializeField]
    private GameObject BathroomGuard;

    [SerializeField]
    private GameObject ParticlesOnDress;

    [SerializeField]
    private Collider dressCollider;

    [SerializeField]
    private Transform PlayerPositionAtEnterPassword;

    private Quaternion angleToLookDoorUnlockMachine;

    [SerializeField]
    private int count = 60;

    public GameObject redBeeper;
    public GameObject greenBeeper;
    public GameObject counter;
    bool MachineDisabled = false;

    private void Awake()
    {

        counterText.text = count.ToString();
        StartCoroutine(CounterManager());
	}

    IEnumerator CounterManager()
    {
        yield return new WaitForEndOfFrame();
        // Each pass takes one second, so count 60 gives about 60 seconds. MachineDisabled is
        // checked only between passes, so the loop can run up to one more second after
        // PerformAction.
        while (count > 0 && !MachineDisabled)
        {
            yield return new WaitForSeconds(0.5f);
            redBeeper.SetActive(false);
            yield return new WaitForSeconds(0.5f);
            redBeeper.SetActive(true);
            count--;
            counterText.text = count.ToString();
        }
        // The loop ends either on timeout or on disabling, and only the timeout raises the alarm.
        if (MachineDisabled == false)
        {
            GetComponent<AudioSource>().enabled = false;
            soundMgr.startCCTVAlarm();
            AlertGuard();
            counter.SetActive(false);
        }
    }
    void AlertGuard()
    {
        BathroomGuard.SetActive(true);
        // Also takes control from the player while the guard approaches.
        player_control.controller_3D.isAutoControled = true;
        BathroomGuard.GetComponentInChildren<WayPointMovement>().Distract(player_control.transform.position);

    }
    public override void PerformAction()
    {
        base.PerformAction();

        player_control.transform.position = PlayerPositionAtEnterPassword.position;
        iTween.RotateTo(player_control.gameObject, PlayerPositionAtEnterPassword.eulerAngles, 0.1f);

        MachineDisabled = true;
        Invoke("ChangeBeeper", 6f);
        player_control.GetComponent<Animation_Controller>().SetTriggerOfAnimator(PLAYER_ANIMATION_TRIGGERS.EnterPassword.ToString());
        Invoke("ShowLevelEndCheckPoint", 7f);
    }
    void ShowLevelEndCheckPoint()
    {
        hintManager.UpdateHint();
        dressCollider.enabled = true;
        ParticlesOnDress.SetActive(true);
        player_control.EndCheckPointAction();
        this.gameObject.transform.parent.gameObject.SetActive(false);
    }
    void ChangeBeeper()
    {
        counter.SetActive(false);
        Destroy(redBeeper);
        greenBeeper.SetActive(true);
    }

}
