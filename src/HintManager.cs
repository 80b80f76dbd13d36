using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the mission's hints one at a time; Constant.HintCount is the one showing.
/// </summary>
public class HintManager : MonoBehaviour
{
    public Text hintText;
    string[] hints = new string[0];

    public void ShowHint(string[] levelHints)
    {
        hints = levelHints;
        Show();
    }

    public void UpdateHint()
    {
        if (Constant.HintCount < hints.Length - 1)
        {
            Constant.HintCount++;
            Show();
        }
    }

    void Show()
    {
        if (Constant.HintCount < hints.Length)
            hintText.text = hints[Constant.HintCount];
    }
}
