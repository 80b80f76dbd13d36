/*
 * Logs the splash analytics event and loads the main menu at once; when deletePref is checked, all
 * saved PlayerPrefs are erased first.
 */
using UnityEngine;

public class Splash : MonoBehaviour {



	// Use this for initialization
	void Start () {
        if (deletePref)
            PlayerPrefs.DeleteAll();

        GA_Manager.LogDesignEvent("Splash");

        UnityEngine.SceneManagement.SceneManager.LoadScene(Constant.SCENE.MAIN_MENU);
	}

    public bool deletePref;
}
