/*
 * Opens a car door by rotating it locally to 50 degrees on z over 2 seconds.
 */
using UnityEngine;

public class CarDoor : Door
{
    public GameObject carDoor;
    
    public override void OpenDoor()
    {
        is_DoorOpen = true;
        iTween.RotateTo(carDoor, iTween.Hash("rotation", new Vector3(0, 0, 50), "time", 2.0f, "islocal", true));
    }
}
