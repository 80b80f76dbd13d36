using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The panel over the mission: its briefing with the start button, or that the menu or the mission is
/// loading. The state is set before the panel is shown.
/// </summary>
public class DescriptionScreen : MonoBehaviour
{
    public DESCRIPTION_STATE descriptionState;
    public Text descriptionText;
    public GameObject startButton;

    void OnEnable()
    {
        startButton.SetActive(descriptionState == DESCRIPTION_STATE.START);
        switch (descriptionState)
        {
            case DESCRIPTION_STATE.START:
                descriptionText.text = Constant.descriptions[Constant.CurrLevel - 1];
                break;
            case DESCRIPTION_STATE.HOME:
                descriptionText.text = "Loading the main menu...";
                break;
            case DESCRIPTION_STATE.LOADING:
                descriptionText.text = "Loading mission " + Constant.CurrLevel + "...";
                break;
        }
    }
}
