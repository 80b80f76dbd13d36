/*
 * Drives the main menu. Start sets the music objects to match the Constant.music setting, then
 * starts loading the gameplay scene in the background but holds it back from switching in. The
 * button handlers play a click sound and show or hide panels. Choosing a level stores
 * Constant.CurrLevel and shows that level's description or the storyboard. A two-second Invoke
 * then calls ActivateScene, which lets the preloaded scene replace the menu. Scene activation
 * therefore depends on load having run first and set async.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
    public GameObject levelScreen;
    public GameObject settingsPopUp;
    public GameObject descriptionPanel;
    public GameObject storyBoard;
    public GameObject header;
    public Text descriptionText;
    /// <summary>
    /// Handle for the background load started in load; it stays null until that coroutine runs, and
    /// ActivateScene later flips its allowSceneActivation.
    /// </summary>
    private AsyncOperation async = null;
    private GameObject[] musicBG;
    private SoundManager soundMgr;

    // Use this for initialization
    void Start()
    {
        soundMgr = FindObjectOfType<SoundManager>();
        GA_Manager.LogDesignEvent("MainMenu");
        // All objects tagged as music are toggled together, so every background track follows the
        // same on/off setting.
        musicBG = GameObject.FindGameObjectsWithTag(Constant.TAG.MUSIC);
        if (Constant.music == true)
        {
            for (int i = 0; i < musicBG.Length; i++)
            {
                musicBG[i].SetActive(true);
            }
        }
        else
        {
            for (int i = 0; i < musicBG.Length; i++)
            {
                musicBG[i].SetActive(false);
            }
        }
        // Started by name so the scene load begins as soon as the menu appears and has time to
        // progress while the player picks a level.
        StartCoroutine("load");
    }

    IEnumerator load()
    {
        async = Application.LoadLevelAsync(Constant.SCENE.GAME_PLAY);
        // With activation off, the load stops short of switching scenes; the yield waits until
        // ActivateScene sets the flag back to true.
        async.allowSceneActivation = false;
        yield return async;
    }

    public void ContinueStoryBoard()
    {
        soundMgr.PlaySound(SoundManager.SoundEfect.CLICK);
        storyBoard.SetActive(false);
        descriptionPanel.SetActive(true);
        // The two-second delay keeps the description panel on screen before the gameplay scene
        // replaces the menu.
        Invoke("ActivateScene", 2.0f);
    }

    public void ActivateScene()
    {
        // Releasing this flag lets the held-back load finish and swap the menu for the gameplay
        // scene.
        async.allowSceneActivation = true;
    }

    public void PlayButtonPressed()
    {
        soundMgr.PlaySound(SoundManager.SoundEfect.CLICK);
        levelScreen.SetActive(true);
        GA_Manager.LogDesignEvent("MainMenu:PlayButton");

    }

    public void BackButtonPressed()
    {
        soundMgr.PlaySound(SoundManager.SoundEfect.CLICK);
        levelScreen.SetActive(false);
    }

    public void LevelButtonPressed(int levelIndex)
    {
        soundMgr.PlaySound(SoundManager.SoundEfect.CLICK);
         levelScreen.SetActive(false);

        header.SetActive(false);
        // A levelIndex below 1 is the storyboard's intro to mission 1, so it plays mission 1.
        Constant.CurrLevel = Mathf.Max(levelIndex, 1);
        // The descriptions array is 0-based while levels are 1-based, so level 1 reads
        // descriptions[0].
        descriptionText.text = Constant.descriptions[Constant.CurrLevel - 1];
        // The raw levelIndex is logged, so a storyboard entry with index 0 is recorded as Level0
        // even though CurrLevel becomes 1.
        GA_Manager.LogDesignEvent("MainMenu:LevelScreen:Level" + levelIndex);

        // Example: index 3 shows the description and activates the scene after 2 s; index 0 shows
        // the storyboard instead, and ContinueStoryBoard later starts the same 2 s activation.
        if (levelIndex >= 1)
        {
            descriptionPanel.SetActive(true);
            Invoke("ActivateScene", 2.0f);
        }
        else
        {
            storyBoard.SetActive(true);
        }

    }




    public void FacebookButtonPressed()
    {
        soundMgr.PlaySound(SoundManager.SoundEfect.CLICK);
        Constant.Likeus();
    }

    public void TwitterButtonPressed()
    {
        soundMgr.PlaySound(SoundManager.SoundEfect.CLICK);
        Constant.GotoTwitter();
    }

    public void SettingButtonPressed()
    {
        soundMgr.PlaySound(SoundManager.SoundEfect.CLICK);
        settingsPopUp.SetActive(true);
    }


    public void Share(Texture2D t2d)
    {
        Constant.ShareImage(string.Empty, string.Empty, t2d);
    }

    public void RateUsButtonPressed()
    {
        soundMgr.PlaySound(SoundManager.SoundEfect.CLICK);
        // The rated flag is saved before the store page is opened.
        PreferenceManager.setHasRated();
        Application.OpenURL(Constant.PLAYSTOR_RATEUS);
    }

    public void PolicyButtonPressed()
    {
        soundMgr.PlaySound(SoundManager.SoundEfect.CLICK);
        // This flag decides which of the two privacy policy pages is opened.
        if (Constant.GameIsFromFensaNex)
        {
            Application.OpenURL("https://policy.example/privacy-a");
        }
        else
        {
            Application.OpenURL("https://policy.example/privacy-b");
        }
    }
}
