/*
 * Runs mission 1 and checks three mission objects: a checkpoint that stays armed until key 1 is in
 * the inventory and then plays a timed sequence, the hint manager stepping through its hints and
 * stopping at the last, and the door manager applying one state per door and opening a door by
 * index. All three tests load the mission with Play.Mission first, then read results from shown
 * objects, printed log lines and component fields.
 */
using UnityEngine;
using Xunit;

public class CheckpointTests
{
    [Fact]
    public void ALockedCheckpointWaitsForItsKeyThenRunsEachStepAtItsDelay()
    {
        Play.Mission(1);
        AdvancedCheckpoint gate = Object.FindObjectOfType<AdvancedCheckpoint>();
        // The chained assignment sets both flags, so the sequence is expected to hide HUDItems on
        // entry and show it again when it ends.
        gate.HideHudUI = gate.shouldShowUI = true;
        gate.TargetObj = Play.Thing("Reward");
        gate.TargetEnableTime = 1;
        // Without the key, standing at z 12.5 leaves the collider enabled; stepping back to z 9
        // leaves the trigger, so the return to z 12.3 enters it again once the key is added.
        Play.PlayerAt(0, 12.5f);
        Assert.True(gate.GetComponent<Collider>().enabled);
        Play.PlayerAt(0, 9);
        Object.FindObjectOfType<Inventory>().AddKeyToInventory(1);
        Play.PlayerAt(0, 12.3f);
        Assert.False(gate.GetComponent<Collider>().enabled);
        Assert.True(Play.Controller.controller_3D.isAutoControled);
        Assert.False(Play.Shown("HUDItems"));
        // The checkpoint is expected to move the player from z 12.3 to its own spot at z 12.5 as
        // it takes over control.
        Assert.Equal(new Vector3(0, 0, 12.5f), Play.Player.transform.position);
        // Timeline: 0.6 s brings the password animation, 1.1 s the reward (TargetEnableTime is 1),
        // 2.1 s returns the HUD and control with the garden gate open, and only at 3.1 s does the
        // win screen appear.
        Host.Run(0.6f);
        Assert.True(Play.Player.GetComponent<Animator>().GetBool("EnterPassword"));
        Host.Run(0.5f);
        Assert.True(Play.Shown("Reward"));
        Host.Run(1);
        Assert.True(Play.Shown("HUDItems"));
        Assert.False(Play.Controller.controller_3D.isAutoControled);
        Assert.True(GameObject.Find("GardenGate").GetComponent<Door>().is_DoorOpen);
        Assert.False(Play.Shown("LevelWinScreen"));
        Host.Run(1);
        Assert.True(Play.Shown("LevelWinScreen"));
    }

    [Fact]
    public void HintsMoveOnOneAtATimeAndStopAtTheLast()
    {
        Play.Mission(1);
        HintManager hints = Object.FindObjectOfType<HintManager>();
        Assert.Equal("Find the key.", Play.Hint);
        // Three calls from the first hint run past a two-hint list, yet the text must stay on the
        // second hint.
        hints.UpdateHint();
        hints.UpdateHint();
        hints.UpdateHint();
        Assert.Equal("Go through the gate.", Play.Hint);
        Assert.Equal(2, Constant.HintCount);
    }

    [Fact]
    public void DoorsTakeTheirMissionStateAndOpenById()
    {
        Play.Mission(1);
        DoorManager doors = Object.FindObjectOfType<DoorManager>();
        GameObject car = Scenes.Obj("Car", doors.transform);
        CarDoor carDoor = car.AddComponent<CarDoor>();
        carDoor.carDoor = Scenes.Obj("CarDoorLeaf", car.transform);
        // The scene's first two doors are kept and the car door becomes index 2; Host.Step gives
        // the new components their first frame before any state is set.
        doors.doors = new Door[] { doors.doors[0], doors.doors[1], carDoor };
        Host.Step();
        doors.setDoorState(new[] { DOOR_STATE.OPEN, DOOR_STATE.OPEN, DOOR_STATE.CLOSED });
        doors.setDoorState(new[] { DOOR_STATE.OPEN, DOOR_STATE.OPEN, DOOR_STATE.CLOSED });
        Assert.True(Play.Printed("[sound] irongate"));
        Assert.True(GameObject.Find("IronGate").GetComponent<Animator>().GetBool("DoorOpen"));
        // Index 2 is the car door added above; after 2.1 s the gate leaf must be at x 3 (to 2
        // decimal places) and the car door leaf turned 50 degrees about z (to 1 place).
        doors.OpenSpecificDoor(2);
        Host.Run(2.1f);
        Assert.Equal(3, GameObject.Find("GateLeaf").transform.position.x, 2);
        Assert.Equal(50, carDoor.carDoor.transform.localEulerAngles.z, 1);
        // Closing all three brings the gate leaf back to x 0 within 1.1 s and clears both open
        // flags.
        doors.setDoorState(new[] { DOOR_STATE.CLOSED, DOOR_STATE.CLOSED, DOOR_STATE.CLOSED });
        Host.Run(1.1f);
        Assert.Equal(0, GameObject.Find("GateLeaf").transform.position.x, 2);
        Assert.False(GameObject.Find("IronGate").GetComponent<Animator>().GetBool("DoorOpen"));
        Assert.False(carDoor.is_DoorOpen);
    }
}
