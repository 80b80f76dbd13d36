/*
 * Plays a two-part cutscene with the HUD hidden: part 1 for 1.5 seconds, then part 2 for 11 more,
 * and at 12.5 seconds the post-video level and HUD appear.
 */
using UnityEngine;

public class CutoutManager : MonoBehaviour
{
    private HUD hud;
    [SerializeField]
    private GameObject part1;

    [SerializeField]
    private GameObject part2;

    [SerializeField]
    private GameObject afterVideoLevel;

    [SerializeField]
    private GameObject skipBtn;
    // Use this for initialization
    void Start()
    {
        hud = FindObjectOfType<HUD>();
        hud.HUD_Items.SetActive(false);
        skipBtn.SetActive(true);
        part1.SetActive(true);
        part2.SetActive(false);
        afterVideoLevel.SetActive(false);
        Invoke("ShowPart2", 1.5f);
    }
    void ShowPart2()
    {
        part2.SetActive(true);
        part1.SetActive(false);
        Invoke("ShowAfterVideoLevel", 11f);
    }


    /// <summary>
    /// Public so it can end the cutscene early; cancelling the pending ShowPart2 stops part 2 from
    /// reappearing if this runs in the first 1.5 seconds.
    /// </summary>
    public void ShowAfterVideoLevel()
    {
        CancelInvoke("ShowPart2");
        part1.SetActive(false);
        part2.SetActive(false);
        skipBtn.SetActive(false);
        hud.HUD_Items.SetActive(true);
        afterVideoLevel.SetActive(true);
    }
}
