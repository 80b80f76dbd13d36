/*
 * Checkpoint that swaps the player's outfit with a sound and a spiral effect and snaps the player
 * to a marker. On timers it then advances the hint, ends the effect and enables the next
 * checkpoint.
 */
using UnityEngine;

public class ChangeDress : CheckPoint
{
    [SerializeField]
    private GameObject PlayerPositionAtEnterPassword;

    [SerializeField]
    private GameObject SelfieCheckPoint;

    [SerializeField]
    private GameObject SpiralParticleEffect;

    [SerializeField]
    private Texture SophieDressTexture;

    public override void PerformAction()
    {
        soundMgr.PlaySingle(soundMgr.DRESSCHANGE);
        SpiralParticleEffect.SetActive(true);
        base.PerformAction();
        player_control.ChangeDress();
        player_control.transform.position = PlayerPositionAtEnterPassword.transform.position;
        // The 0.1-second iTween turn lines the player up with the marker's rotation almost at
        // once.
        iTween.RotateTo(player_control.gameObject, PlayerPositionAtEnterPassword.transform.eulerAngles, 0.1f);
        Invoke("EffectEnd", 1.5f);
        // Control returns at 2.5 s, one second after the hint update and the effect's end at 1.5 s.
        Invoke("SelfieCheckPointEnable", 2.5f);
    }
    void EffectEnd()
    {
        hintManager.UpdateHint();
        SpiralParticleEffect.SetActive(false);
    }
    void SelfieCheckPointEnable()
    {
        player_control.EndCheckPointAction();
        SelfieCheckPoint.SetActive(true);
    }
}
