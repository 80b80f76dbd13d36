/*
 * Base trigger for scripted checkpoints: Start looks up shared managers, and OnTriggerEnter
 * accepts the player once, and only with the inventory key if the checkpoint is dependent.
 * PerformAction then moves the camera and hands the player to automatic control. Subclasses extend
 * PerformAction and later call EndCheckPointAction to return control.
 */
using UnityEngine;

public class CheckPoint : MonoBehaviour
{
    public bool Is_dependant;
    public int dependance_id;
    public Transform CheckPointCameraTransform;
    protected PlayerContoller player_control;
    protected HintManager hintManager;
    protected HUD hud;
    public GameObject relatedParticle;
    private Inventory inventory;
    protected SoundManager soundMgr;
    public virtual void Start()
    {
        soundMgr = FindObjectOfType<SoundManager>();
        hintManager = GameObject.FindGameObjectWithTag(Constant.TAG.HINT).GetComponent<HintManager>();
        hud = FindObjectOfType<HUD>();
        inventory = GameObject.FindGameObjectWithTag(Constant.TAG.INVENTORY).GetComponent<Inventory>();
        player_control = FindObjectOfType<PlayerContoller>();
    }
    public void OnTriggerEnter(Collider collidingObj)
    {
        if (collidingObj.tag == Constant.TAG.PLAYER)
        {
            if (!Is_dependant || (Is_dependant && inventory.CheckKeyFromInventory(dependance_id)))
            {
                if (relatedParticle)
                    relatedParticle.SetActive(false);

                // Disabling its own collider makes the checkpoint fire only once.
                GetComponent<Collider>().enabled = false;
                player_control.myArrow.gameObject.SetActive(false);

                PerformAction();
            }
        }
    }
    /// <summary>
    /// Subclasses call this through base.PerformAction; a null player_control returns before any
    /// camera or control change.
    /// </summary>
    public virtual void PerformAction()
    {
        if (player_control == null)
            return;

        if (CheckPointCameraTransform != null)
        {
            player_control.SetLookCamCheckPointTransform(CheckPointCameraTransform);
        }
        player_control.controller_3D.isAutoControled = true;
    }
}
