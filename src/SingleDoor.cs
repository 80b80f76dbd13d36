/*
 * Slides one door panel, the inherited LeftDoor_Obj, with iTween. Opening moves it by
 * sliding_magnitude_Vector from its current position over Door_Sliding_time; closing moves it back
 * by the same vector.
 */
using UnityEngine;

public class SingleDoor : Door {

    public override void OpenDoor()
    {
        is_DoorOpen = true;
        // Example: at x = 2 with an offset of (1.5, 0, 0), the panel slides to x = 3.5, and
        // CloseDoor from there returns it to x = 2.
        iTween.MoveTo(LeftDoor_Obj, new Vector3(LeftDoor_Obj.transform.position.x + sliding_magnitude_Vector.x, LeftDoor_Obj.transform.position.y + sliding_magnitude_Vector.y, LeftDoor_Obj.transform.position.z + sliding_magnitude_Vector.z), Door_Sliding_time);     
    }

    public override void CloseDoor()
    {
        is_DoorOpen = false;
        iTween.MoveTo(LeftDoor_Obj, new Vector3(LeftDoor_Obj.transform.position.x - sliding_magnitude_Vector.x, LeftDoor_Obj.transform.position.y - sliding_magnitude_Vector.y, LeftDoor_Obj.transform.position.z - sliding_magnitude_Vector.z), Door_Sliding_time);
    }
}
