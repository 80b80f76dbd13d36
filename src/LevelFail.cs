/*
 * Runs the fail screen. On enable it shows a cross promotion and silences the chase sound. Its
 * home and retry buttons try a video ad, show the description panel, restore the time scale and
 * load the menu or gameplay scene after a 2 s Invoke. CurrLevel is left unchanged, so retry
 * replays the same mission.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class LevelFail : MonoBehaviour
{
    public GameObject descriptionPanel;

    private void OnEnable()
    {
        FindObjectOfType<TapdaqHandler>().ShowCrossPromotion(Constant.CurrLevel);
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

    public void OnRetryPressed()
    {
        ShowVideoOrCrossPromotion();

        descriptionPanel.GetComponent<DescriptionScreen>().descriptionState = DESCRIPTION_STATE.LOADING;
        descriptionPanel.SetActive(true);
        // Invoke counts scaled time, so the time scale must be 1 for the load to fire.
        Time.timeScale = 1;
        Invoke("LoadGamePlay", 2f);
    }

    void LoadGamePlay()
    {
        SceneManager.LoadScene(Constant.SCENE.GAME_PLAY);
    }

    void LoadMenu()
    {
        SceneManager.LoadScene(Constant.SCENE.MAIN_MENU);
    }

    public void ShowVideoOrCrossPromotion()
    {
        FindObjectOfType<TapdaqHandler>().CloseMenuAd();

        if (!SingeltonBase<TapdaqManager>.Instance.IsVideoAdLoaded)
        {
            FindObjectOfType<TapdaqHandler>().ShowPHCrossPromotion(Constant.CurrLevel);
        }

        SingeltonBase<TapdaqManager>.Instance.ShowVideo();
    }

}
