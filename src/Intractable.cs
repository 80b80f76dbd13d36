using UnityEngine;

/// <summary>
/// Base of the objects the player taps to pick up or use; PlayerContoller calls Interact.
/// </summary>
public class Intractable : MonoBehaviour
{
    public int keyValue;
    protected Inventory inventoryManager;
    protected HintManager hintManager;
    protected SoundManager soundMgr;
    protected GameObject player;
    protected PlayerContoller playerControler;
    protected HUD hud;

    protected virtual void Start()
    {
        soundMgr = FindObjectOfType<SoundManager>();
        hintManager = GameObject.FindGameObjectWithTag(Constant.TAG.HINT).GetComponent<HintManager>();
        hud = FindObjectOfType<HUD>();
        inventoryManager = GameObject.FindGameObjectWithTag(Constant.TAG.INVENTORY).GetComponent<Inventory>();
        playerControler = FindObjectOfType<PlayerContoller>();
        player = playerControler.gameObject;
    }

    public virtual void Interact()
    {
    }
}
