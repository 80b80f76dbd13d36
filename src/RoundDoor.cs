/*
 * A door opened and closed through the Animator's DoorOpen bool; opening also plays the iron gate
 * sound. Start fills the inherited sound manager and inventory references, taking the inventory
 * from the object tagged as inventory.
 */
using UnityEngine;

public class RoundDoor : Door {


	// Use this for initialization
	void Start ()
    {
        soundMgr = FindObjectOfType<SoundManager>();
        inventory = GameObject.FindGameObjectWithTag(Constant.TAG.INVENTORY).GetComponent<Inventory>();
    }

    public override void OpenDoor()
    {
        soundMgr.PlaySound(SoundManager.SoundEfect.IRONGATE);
        is_DoorOpen = true;
        // is_DoorOpen is kept in step with the animator bool, so the door's state can be read
        // without querying the animator.
        GetComponent<Animator>().SetBool("DoorOpen", true);  

    }

    public override void CloseDoor()
    {
        is_DoorOpen = false;
        GetComponent<Animator>().SetBool("DoorOpen", false);
    }


}
