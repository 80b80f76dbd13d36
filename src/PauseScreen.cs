/*
 * Runs the pause overlay. Enabling it mutes every object tagged as music and the chase sound
 * source; resuming turns them back on, sets time scale to 1 and brings back the HUD and joystick.
 * Home and Retry both end the game through GameManager and show a video ad or cross-promotion.
 * They then show the description panel in a HOME or LOADING state and load the menu or gameplay
 * scene after a two-second Invoke. Time.timeScale is set to 1 before each Invoke, because Invoke
 * runs on scaled time and would never fire while the game is paused at 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseScreen : MonoBehaviour
{
    public GameObject descriptionPanel;
    public GameObject HUD_Items;
    public GameObject joystick;
    private GameObject[] musicBG;

    void OnEnable()
    {
        // The array is kept so OnResumePressed turns back on the same objects that were hidden
        // here.
        musicBG = GameObject.FindGameObjectsWithTag(Constant.TAG.MUSIC);
        for (int i = 0; i < musicBG.Length; i++)
        {
            musicBG[i].SetActive(false);
        }
        GameObject.FindGameObjectWithTag("ChaseSound").GetComponent<AudioSource>().enabled = false;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Pressing Escape while paused resumes the game, the same as the resume button.
            OnResumePressed();

        }
    }

    public void OnHomePressed()
    {
        FindObjectOfType<GameManager>().GameExit();
        ShowVideoOrCrossPromotion();
        descriptionPanel.GetComponent<DescriptionScreen>().descriptionState = DESCRIPTION_STATE.HOME;
        descriptionPanel.SetActive(true);
        Time.timeScale = 1;
        transform.GetChild(0).gameObject.SetActive(false);
        Invoke("LoadMenu", 2);
    }

    public void OnResumePressed()
    {
        Time.timeScale = 1;
        // Turning itself off means the next pause runs OnEnable again, which mutes the music once
        // more.
        gameObject.SetActive(false);
        HUD_Items.SetActive(true);
        joystick.SetActive(true);
        for (int i = 0; i < musicBG.Length; i++)
        {
            musicBG[i].SetActive(true);
        }
        GameObject.FindGameObjectWithTag("ChaseSound").GetComponent<AudioSource>().enabled = true;
    }

    public void OnRetryPressed()
    {
        FindObjectOfType<GameManager>().GameExit();
        ShowVideoOrCrossPromotion();
        descriptionPanel.GetComponent<DescriptionScreen>().descriptionState = DESCRIPTION_STATE.LOADING;
        descriptionPanel.SetActive(true);
        Time.timeScale = 1;
        transform.GetChild(0).gameObject.SetActive(false);
        Invoke("LoadGamePlay", 2);
    }

    void LoadGamePlay()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(Constant.SCENE.GAME_PLAY);
    }

    void LoadMenu()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(Constant.SCENE.MAIN_MENU);
    }


    public void ShowVideoOrCrossPromotion()
    {
        // When no video ad is loaded, a cross-promotion for the current level is shown first;
        // ShowVideo is called in both cases.
        if (!TapdaqManager.Instance.IsVideoAdLoaded)
        {
            FindObjectOfType<TapdaqHandler>().ShowPHCrossPromotion(Constant.CurrLevel);
        }
        TapdaqManager.Instance.ShowVideo();
    }
}
