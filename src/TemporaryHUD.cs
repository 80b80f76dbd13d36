using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Toggles one image on and off.
/// </summary>
public class TemporaryHUD : MonoBehaviour {

    public GameObject image;

	// Use this for initialization
	void Start () {


    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void EnableImage()
    {
        image.SetActive(true);
    }

    public void DisableImage()
    {
        image.SetActive(false);
    }

}
