using UnityEngine;

/// <summary>
/// Base of the doors that DoorManager opens and closes.
/// </summary>
public class Door : MonoBehaviour
{
    public bool is_DoorOpen;
    protected SoundManager soundMgr;
    protected Inventory inventory;
    public GameObject LeftDoor_Obj;
    public Vector3 sliding_magnitude_Vector;
    public float Door_Sliding_time = 1f;

    public virtual void OpenDoor()
    {
        is_DoorOpen = true;
    }

    public virtual void CloseDoor()
    {
        is_DoorOpen = false;
    }
}
