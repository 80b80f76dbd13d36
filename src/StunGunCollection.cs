/*
 * A collectable tool that, after the base collection, enables the stun gun button and starts a
 * staged tutorial. At 0.5 s it hides the HUD and the old guard, places the player at the tutorial
 * spot, points the look camera at the focus point and switches the player to auto control. At 1.5
 * s it turns on the tutorial camera.
 */
using UnityEngine;

public class StunGunCollection : Tool {

    public GameObject OldGuard;
    public GameObject stunnGunTutorial;
    public GameObject cameraForStunTutorial;
    public GameObject playerPositionAtStunTurotial;
    public GameObject cameraFocusPointAtStunTutorial;
    public override void Interact()
    {
        base.Interact();
        Invoke("cameraForStunEnable", 0.5f);
        hud.EnableStunGunBtn();
    }

    void cameraForStunEnable()
    {
        hud.HUD_Items.SetActive(false);
        OldGuard.SetActive(false);
        Invoke("CamOn", 1f);    
        // Position and rotation both come from the marker, so the player always starts the
        // tutorial from the same pose.
        player.transform.position = playerPositionAtStunTurotial.transform.position;
        player.transform.eulerAngles = playerPositionAtStunTurotial.transform.eulerAngles;
        playerControler.SetLookCamCheckPointTransform(cameraFocusPointAtStunTutorial.transform);
        playerControler.controller_3D.isAutoControled = true;
    }

    void CamOn()
    {
        cameraForStunTutorial.SetActive(true);
    }

}
