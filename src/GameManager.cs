using UnityEngine;

/// <summary>
/// Holds the state of the mission and hands its end, and the CCTV alert, to the HUD and sounds.
/// </summary>
public class GameManager : MonoBehaviour
{
    public GameState state = GameState.PLAY;
    HUD hud;
    SoundManager soundMgr;

    void Start()
    {
        hud = FindObjectOfType<HUD>();
        soundMgr = FindObjectOfType<SoundManager>();
    }

    public void OnLevelComplete()
    {
        state = GameState.LEVEL_COMPLETE;
        hud.ShowLevelWin();
    }

    public void OnLevelFail()
    {
        if (state != GameState.PLAY)
            return;
        state = GameState.LEVEL_FAIL;
        hud.ShowLevelFail();
    }

    public void AlertModeOn()
    {
        hud.enableAlertMode();
        soundMgr.startCCTVAlarm();
    }

    public void AlertModeOff()
    {
        hud.disableAlertMode();
        soundMgr.stopCCTVAlarm();
    }

    public void GameExit()
    {
        state = GameState.EXIT;
    }
}
