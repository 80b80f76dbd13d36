/*
 * Shows and hides an optional perfume object and an optional pan object; both start hidden, and
 * every toggle is skipped when its field is unassigned.
 */
using UnityEngine;

public class NpcEvents : MonoBehaviour {



    [SerializeField]
    GameObject Perfume;

    [SerializeField]
    GameObject pan;

	// Use this for initialization
	void Start () {

        if (Perfume != null)
            Perfume.SetActive(false);


        if (pan != null)
            pan.SetActive(false);

    }
	
    public void ShowPerfume()
    {
        if (Perfume != null)
            Perfume.SetActive(true);
    }

    public void HidePerfumeWithTime(int waitTime)
    {
        // waitTime is in seconds and is passed to Invoke, so HidePerfume runs once after that
        // delay.
        Invoke("HidePerfume", waitTime);
    }

    void HidePerfume()
    {
        if (Perfume != null)
            Perfume.SetActive(false);
    }





    void ShowPan()
    {
        if (pan != null)
            pan.SetActive(true);
    }

    void HidePan()
    {
        if (pan != null)
            pan.SetActive(false);
    }





}
