/*
 * Runs the win screen. Enabling it shows a cross promotion, silences the chase sound, and advances
 * the level and passes it to PreferenceManager, so CurrLevel already names the next mission while
 * the screen is up. Each button first tries a video ad and shows the description panel in a home
 * or loading state. It then restores the time scale so the delayed Invoke can fire, and loads the
 * menu or gameplay scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class LevelComplete : MonoBehaviour
{
    public GameObject descriptionPanel;
    public GameObject nextBtn;

    private void OnEnable()
    {
        FindObjectOfType<TapdaqHandler>().ShowCrossPromotion(Constant.CurrLevel);
        // When the finished level is 11, the Next button is hidden.
        if (Constant.CurrLevel == 11)
        {
            nextBtn.SetActive(false);
        }
        // Winning level 3 leaves CurrLevel at 4, which is the value handed to PreferenceManager.
        Constant.CurrLevel++;
        PreferenceManager.setLevelLockingIndex(Constant.CurrLevel);
        GameObject.FindGameObjectWithTag("ChaseSound").GetComponent<AudioSource>().enabled = false;
    }


    public void OnHomePressed()
    {
        ShowVideoOrCrossPromotion();

        descriptionPanel.GetComponent<DescriptionScreen>().descriptionState = DESCRIPTION_STATE.HOME;
        descriptionPanel.SetActive(true);
        Time.timeScale = 1;
        Invoke("LoadMenu", 2f);

    }

    public void OnNextPressed()
    {
        ShowVideoOrCrossPromotion();
        Time.timeScale = 1;
        // When the advanced level is 14, it wraps to 1 and the player is sent to the menu instead
        // of gameplay.
        if (Constant.CurrLevel == 14)
        {
            Constant.CurrLevel = 1;

            descriptionPanel.GetComponent<DescriptionScreen>().descriptionState = DESCRIPTION_STATE.HOME;
            Invoke("LoadMenu", 2f);
            
        }
        else
        {
            descriptionPanel.GetComponent<DescriptionScreen>().descriptionState = DESCRIPTION_STATE.LOADING;
            Invoke("LoadGamePlay", 3f);
        }
        
        descriptionPanel.SetActive(true);
                
    }


    void LoadGamePlay()
    {
        SceneManager.LoadScene(Constant.SCENE.GAME_PLAY);
    }

    void LoadMenu()
    {
        SceneManager.LoadScene(Constant.SCENE.MAIN_MENU);

    }

    public void OnRetryPressed()
    {
        ShowVideoOrCrossPromotion();
        // Undoes the increment made in OnEnable, so the same mission is replayed.
        Constant.CurrLevel--;        
        descriptionPanel.GetComponent<DescriptionScreen>().descriptionState = DESCRIPTION_STATE.LOADING;
        descriptionPanel.SetActive(true);
        Time.timeScale = 1;

        Invoke("LoadGamePlay", 2f);
    }


    public void ShowVideoOrCrossPromotion()
    {
        FindObjectOfType<TapdaqHandler>().CloseMenuAd();

        // Cross promotion is shown only when no video is loaded; ShowVideo is called either way.
        if (!SingeltonBase<TapdaqManager>.Instance.IsVideoAdLoaded)
        {
            FindObjectOfType<TapdaqHandler>().ShowPHCrossPromotion(Constant.CurrLevel);
        }

        SingeltonBase < TapdaqManager >.Instance.ShowVideo();
    }

}
