using UnityEngine;

/// <summary>
/// The scene's doors, by id: each mission sets their states, and checkpoints open them.
/// </summary>
public class DoorManager : MonoBehaviour
{
    public Door[] doors;

    public void setDoorState(DOOR_STATE[] states)
    {
        for (int i = 0; i < states.Length && i < doors.Length; i++)
        {
            // Only a door whose state changes moves, so a sliding door does not drift.
            if (states[i] == DOOR_STATE.OPEN && !doors[i].is_DoorOpen)
                doors[i].OpenDoor();
            else if (states[i] == DOOR_STATE.CLOSED && doors[i].is_DoorOpen)
                doors[i].CloseDoor();
        }
    }

    public void OpenSpecificDoor(int id)
    {
        doors[id].OpenDoor();
    }
}
