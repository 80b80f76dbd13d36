/*
 * Drives the in-game HUD and how a mission ends. Start applies the music setting, shows the stun
 * gun and dog toy buttons by level, requests ads, and freezes time behind the description panel.
 * StartGame then resumes time and asks the LevelSpawner to build the level. Button handlers
 * forward to the player controller. ShowLevelWin and ShowLevelFail share the isLevelCompleted
 * flag, so only the first outcome of a mission hides the controls and reaches its screen. The stun
 * gun cooldown lives in fill_image, drained by a self-restarting coroutine whose progress
 * EmptyStunGun reports.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class HUD : MonoBehaviour
{

    public LevelSpawner levelspawner;
    public SoundManager soundMgr;

    public GameObject LevelWinScreen;
    public GameObject LevelFailScreen;
    public GameObject pauseScreen;

    public GameObject HUD_Items;

    public GameObject rateUsPanel;
    public GameObject descriptionPanel;

    public GameObject AlertFrame;

    public PlayerContoller player_controller;

    public GameObject StunGunBtn;
    public GameObject DogToyBtn;



    /// <summary>
    /// Cleared in Start, so each scene load begins with a mission that can still end.
    /// </summary>
    bool isLevelCompleted;

    public Sprite hide;
    public Sprite unHide;

    /// <summary>
    /// Records whether the last Sit press hid the player, which decides whether the next press
    /// hides or stands.
    /// </summary>
    bool isHide;

    /// <summary>
    /// Dog toys left this mission; starts at 3 and only DistractByDogToys lowers it.
    /// </summary>
    int toysCounter = 3;

    public GameObject joystick;

    public Image fill_image;
    /// <summary>
    /// True while the cooldown fill is still above zero after a drain step, false once it reaches
    /// zero.
    /// </summary>
    bool stunGunEmpty;
    public Text dogToysCounter;
    /// <summary>
    /// Gathered once in Start and reused to silence every music object when a win or fail screen
    /// appears.
    /// </summary>
    GameObject[] musicBG;

    

    // Use this for initialization
    void Start()
    {
        musicBG = GameObject.FindGameObjectsWithTag(Constant.TAG.MUSIC);

        if (Constant.music == false)
        {

            for (int i = 0; i < musicBG.Length; i++)
            {
                musicBG[i].SetActive(false);
            }
        }
        else
        {
            for (int i = 0; i < musicBG.Length; i++)
            {
                musicBG[i].SetActive(true);
            }
        }


        dogToysCounter.text = "" + toysCounter;
        fill_image.fillAmount = 0;
        soundMgr = FindObjectOfType<SoundManager>();
        isLevelCompleted = false;
        // The stun gun button appears from level 5 on and the dog toy button from level 4, so
        // level 4 shows only the dog toy button.
        if (Constant.CurrLevel > 4)
            StunGunBtn.SetActive(true);
        else
            StunGunBtn.SetActive(false);

        if (Constant.CurrLevel > 3)
            DogToyBtn.SetActive(true);
        else
            DogToyBtn.SetActive(false);

        SingeltonBase<TapdaqManager>.Instance.LoadAd(AdTypes.Video);
        FindObjectOfType<TapdaqHandler>().loadCrossPromotion(Constant.CurrLevel);

        descriptionPanel.GetComponent<DescriptionScreen>().descriptionState = DESCRIPTION_STATE.START;
        descriptionPanel.SetActive(true);
        // Gameplay stays frozen until StartGame sets the time scale back to 1.
        Time.timeScale = 0;
    }

    private void Update()
    {
        // Escape opens the pause screen through the same checks as the on-screen button.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnPausePressed();
        }
    }

    public void ShowAd()
    {
    }

    public void StartGame()
    {
        Time.timeScale = 1;
        descriptionPanel.SetActive(false);
        levelspawner.CreateLevel();
    }

    public void ShowLevelWin()
    {
        if (!isLevelCompleted)
        {
            isLevelCompleted = true;
            ShowLevelCompleteAfterDelay();
        }
    }

    void ShowLevelCompleteAfterDelay()
    {
        for (int i = 0; i < musicBG.Length; i++)
        {
            musicBG[i].SetActive(false);
        }

        GA_Manager.LogProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Complete, "Neighbour", "Episode", "Mission" + Constant.CurrLevel);
        soundMgr.PlaySound(SoundManager.SoundEfect.LEVELEND);
        isLevelCompleted = true;
        disableCountrols();
        HUD_Items.SetActive(false);
        joystick.SetActive(false);
        LevelWinScreen.SetActive(true);
    }

    public void OnPausePressed()
    {
        soundMgr.PlaySound(SoundManager.SoundEfect.CLICK);
        // Pausing is refused while any end, pause or description screen is up, but the click sound
        // above still plays.
        if (!LevelFailScreen.activeSelf && !LevelWinScreen.activeSelf && !pauseScreen.activeSelf && !descriptionPanel.activeSelf)
        {
            HUD_Items.SetActive(false);
            joystick.SetActive(false);
            pauseScreen.SetActive(true);
            Time.timeScale = 0;
        }
    }


    public void RateUsPressed()
    {
        PreferenceManager.setHasRated();
        Application.OpenURL(Constant.PLAYSTOR_RATEUS);
        HideRateUsPanel();

    }



    public void ShowLevelFail(float delay = 0f)
    {
        if (isLevelCompleted)
        {
            return;
        }
        // A fail also ends the mission, so a win during the delay cannot show its screen too.
        isLevelCompleted = true;
        HUD_Items.SetActive(false);
        joystick.SetActive(false);
        disableCountrols();
        GA_Manager.LogProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Fail, "Neighbour", "Episode", "Mission" + Constant.CurrLevel);
        // Controls and analytics are handled at once, while the popup and its sound wait delay
        // seconds of scaled time.
        Invoke("showLevelFailPopup", delay);
    }

    void showLevelFailPopup()
    {

        for (int i = 0; i < musicBG.Length; i++)
        {
            musicBG[i].SetActive(false);
        }
        soundMgr.PlaySound(SoundManager.SoundEfect.LEVELEND);
        LevelFailScreen.SetActive(true);
    }





    public void disableCountrols()
    {
    }

    public void HideRateUsPanel()
    {
        rateUsPanel.SetActive(false);
    }

    public void ShowRateUsPanel()
    {
        // Once the player has pressed rate us, the panel is not shown again.
        if (!PreferenceManager.getHasRated())
        {

            rateUsPanel.SetActive(true);
        }
    }


    public void Stunned()
    {
        soundMgr.PlaySound(SoundManager.SoundEfect.CLICK);
        player_controller.StartStunEffect();
    }

    public void DistractByDogToys()
    {
        soundMgr.PlaySound(SoundManager.SoundEfect.CLICK);
        // A toy is spent only when one remains and the player controller reports none already
        // thrown; for example 3 becomes 2 and the counter text shows 2.
        if ((toysCounter > 0) && (!player_controller.toysThrown))
        {
            player_controller.DistractByDogToys();
            toysCounter -= 1;
            dogToysCounter.text = "" + toysCounter;
        }
    }

    public void Sit()
    {
        soundMgr.PlaySound(SoundManager.SoundEfect.CLICK);
        if (!isHide)
        {
            isHide = true;
            player_controller.SitAndHide();
        }
        else
        {
            isHide = false;
            player_controller.StandUp();
        }
    }

    public void ForceStand()
    {
        // Only clears the flag without calling StandUp, so the next Sit press hides the player
        // again.
        isHide = false;

    }

    public void EnableStunGunBtn()
    {
        StunGunBtn.SetActive(true);
    }

    public void EnableDogToysBtn()
    {
        DogToyBtn.SetActive(true);
    }

    public void Restart()
    {
        // Reloads the current scene by build index, which reruns Start and resets all HUD state.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    /// <summary>
    /// Each step waits 0.3 s of scaled time, then removes one frame's deltaTime from the fill. At
    /// 60 fps that is about 0.017 per step, so a full bar takes roughly 60 steps, about 18 s.
    /// </summary>
    IEnumerator fill()
    {
        yield return new WaitForSeconds(.3f);

        fill_image.fillAmount -= Time.deltaTime;

        if (fill_image.fillAmount <= 0)
        {
            stunGunEmpty = false;
            fill_image.enabled = false;
        }
        else
        {
            // Restarts itself for the next step instead of looping, until the fill reaches zero
            // and the image is hidden.
            StartCoroutine(fill());
            stunGunEmpty = true;
        }
    }


    public void resetStunGun()
    {
        // The cooldown runs only while the stun gun button is shown, which is from level 5 or
        // after EnableStunGunBtn.
        if (StunGunBtn.activeSelf)
        {
            fill_image.enabled = true;

            fill_image.fillAmount = 1;

            StartCoroutine(fill());
        }
    }


    public bool EmptyStunGun()
    {
        return stunGunEmpty;
    }

    public void enableAlertMode()
    {
        AlertFrame.SetActive(true);
    }

    public void disableAlertMode()
    {
        AlertFrame.SetActive(false);
    }
}
