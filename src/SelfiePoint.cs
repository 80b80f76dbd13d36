/*
 * Runs a selfie moment when the player enters the trigger. It advances the hint, hides the 3D
 * marker and passes the camera focus and stand point to PlayerContoller.TakeSelfie. After 1.5 s it
 * freezes the player's animator and flashes the selfie UI, and a second later it sets
 * Time.timeScale to 0. Share or SelfieDone then restores time scale and animator speed and ends
 * the selfie, completing the level if the flag is set.
 */
using UnityEngine;

public class SelfiePoint : MonoBehaviour
{
    [SerializeField]
    GameObject SelfieUIEffect;

    [SerializeField]
    GameObject SelfiePoint3DEffects;

    
    [SerializeField]
    Transform CamFocusPoint;

    [SerializeField]
    Transform PlayerPositionAtSelfiePoint;

    [SerializeField]
    Texture2D selfieToShare;

    HintManager hint;
    PlayerContoller playr_control;

    [SerializeField]
    bool isLevelCompleteOnSelfie;

    [SerializeField]
    bool IsSelfieWithPenelopeMobile;

    [SerializeField]
    bool shouldCCTVmovementStop = true;
    // Use this for initialization
    void Start()
    {
        hint = GameObject.FindGameObjectWithTag(Constant.TAG.HINT).GetComponent<HintManager>();
    }

    public void OnTriggerEnter(Collider collidingObj)
    {
        if (collidingObj.tag == Constant.TAG.PLAYER)
        { 
            hint.UpdateHint();
            SelfiePoint3DEffects.SetActive(false);
            // The controller is taken from the colliding object because ShowSelfieEffect and
            // SelfieDone use it later.
            playr_control = collidingObj.GetComponent<PlayerContoller>();
            playr_control.TakeSelfie(CamFocusPoint, PlayerPositionAtSelfiePoint,shouldCCTVmovementStop,IsSelfieWithPenelopeMobile);

            // The collider is turned off so each selfie point runs only once.
            GetComponent<Collider>().enabled = false;
           Invoke("ShowSelfieEffect", 1.5f);
            
        }
    }

    public void ShowSelfieEffect()
    {
        playr_control.GetComponent<Animator>().speed = 0;
        FindObjectOfType<SoundManager>().PlaySound(SoundManager.SoundEfect.CAMERA_FLASH);
        SelfieUIEffect.SetActive(true);
        // This is scheduled while time still runs, so TimeZero fires one second later and only
        // then stops time.
        Invoke("TimeZero", 1);
    }

    void TimeZero()
    {
        Time.timeScale = 0;
        FindObjectOfType<SoundManager>().PlaySound(SoundManager.SoundEfect.JOURNALOPEN);
    }

  public  void Share()
    {
        Constant.ShareImage(Constant.PLAYSTOR_RATEUS, "Sophie Adventure", selfieToShare);
        Invoke("SelfieDone", 1);


    }

    public void SelfieDone()
    {
        // Time scale is restored first, because the Invoke calls on the player below run on scaled
        // time.
        Time.timeScale = 1;
        playr_control.GetComponent<Animator>().speed = 1;
        SelfieUIEffect.SetActive(false);
        if (isLevelCompleteOnSelfie)
        {
            // On a selfie that ends the level, the selfie action ends at 0.8 s and the
            // level-complete screen appears at 1 s.
            playr_control.Invoke("EndSelfieAction", 0.8f);
            playr_control.Invoke("ShowCompleteLevel", 1f);
        }
       else
        playr_control.EndSelfieAction();
    }
}
