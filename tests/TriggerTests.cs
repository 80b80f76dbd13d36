/*
 * Checks the trigger zones that gate progress. These are checkpoint lines, a temporary trigger,
 * the CCTV tutorial, a temporary camera, both cutout sequences, indoor music, a chef redirect, a
 * bag throw, and tag-only hint and end zones. Zones come from Play.Zone or a plain tagged trigger
 * and are entered with Play.PlayerAt, which also runs a frame. Results are read from whether
 * objects are shown, the hint, the arrow's target and Host.Output.
 */
using UnityEngine;
using Xunit;

public class TriggerTests
{
    [Fact]
    public void CheckpointLinesFireOnceAndOpenTheNextOnes()
    {
        Play.Mission(1);
        PlayerTrigger line = Play.Zone<PlayerTrigger>("Line", 10, 0);
        line.nextCheckPoints = new[] { Play.Thing("Next") };
        line.isLevelCompleted = true;
        TemporaryTrigger temp = Play.Zone<TemporaryTrigger>("Temp", 10, 5);
        temp.nextCheckPoint = Play.Thing("After");
        temp.shouldArrowRedirect = true;
        temp.ArrowNewTarget = Play.Thing("Goal", true).transform;
        line.gameObject.SetActive(true);
        temp.gameObject.SetActive(true);
        Host.Step();
        // The player leaves the line and enters it again, yet only one checkpoint sound may be
        // printed.
        Play.PlayerAt(10, 0);
        Play.PlayerAt(10, 2);
        Play.PlayerAt(10, 0);
        Assert.Equal(1, Play.Count("[sound] checkpoint"));
        Assert.True(Play.Shown("Next"));
        Assert.Equal("Take the key to the garden gate.", Play.Hint);
        // isLevelCompleted brings up the win screen within 1.1 s.
        Host.Run(1.1f);
        Assert.True(Play.Shown("LevelWinScreen"));
        // The temporary trigger hides itself, enables its next checkpoint and redirects the arrow.
        Play.PlayerAt(10, 5);
        Assert.False(Play.Shown("Temp"));
        Assert.True(Play.Shown("After"));
        Assert.Equal("Goal", Play.Get<Arrow>("Arrow").target.name);
    }

    [Fact]
    public void CctvTutorialHoldsThePlayerThenPointsAtTheSecondCheckpoint()
    {
        Play.Mission(1);
        CCTVTutorial tutorial = Play.Zone<CCTVTutorial>("CCTVTutorial", 10, 0);
        tutorial.nextCheckPoints = new[] { Play.Thing("CameraView"), Play.Thing("Exit") };
        tutorial.gameObject.SetActive(true);
        Host.Step();
        Play.PlayerAt(10, 0);
        Assert.True(Play.Controller.controller_3D.isAutoControled);
        // After 3.1 s control returns, the first of the next checkpoints stays hidden, and the
        // arrow aims at the second.
        Host.Run(3.1f);
        Assert.False(Play.Controller.controller_3D.isAutoControled);
        Assert.False(Play.Shown("CameraView"));
        Assert.Equal("Exit", Play.Get<Arrow>("Arrow").target.name);
    }

    [Fact]
    public void TemporaryCameraShowsForItsTimeThenEnablesTheNextObject()
    {
        Play.Mission(1);
        EnableTemporaryCam zone = Play.Zone<EnableTemporaryCam>("CamZone", 10, 0);
        zone.temporaryCam = Play.Thing("Cutscene");
        zone.enableGameObj = Play.Thing("Afterwards");
        zone.gameObject.SetActive(true);
        Host.Step();
        Play.PlayerAt(10, 0);
        // By 0.6 s the cutscene is up. By 4.1 s it has gone, and the zone with it.
        Host.Run(0.6f);
        Assert.True(Play.Shown("Cutscene"));
        Host.Run(3.5f);
        Assert.False(Play.Shown("Cutscene"));
        Assert.False(Play.Shown("CamZone"));
        Assert.True(Play.Shown("Afterwards"));
    }

    [Fact]
    public void CutoutPlaysItsPartsAndSkipEndsItAtOnce()
    {
        Play.Mission(1);
        GameObject host = Play.Thing("Cutout");
        CutoutManager cutout = host.AddComponent<CutoutManager>();
        foreach (string part in new[] { "part1", "part2", "afterVideoLevel", "skipBtn" }) Scenes.Set(cutout, part, Play.Thing(part));
        host.SetActive(true);
        Host.Step();
        // The HUD items are hidden while the cutout plays.
        Assert.False(Play.Shown("HUDItems"));
        Assert.True(Play.Shown("part1"));
        Host.Run(1.6f);
        Assert.True(Play.Shown("part2"));
        // Skipping ends part2 at once and shows the after-video level and the HUD.
        Commands.Run("send Cutout ShowAfterVideoLevel");
        Assert.False(Play.Shown("part2"));
        Assert.True(Play.Shown("afterVideoLevel"));
        Assert.True(Play.Shown("HUDItems"));
    }

    [Fact]
    public void CutoutEndingHidesThePlayerAndCompletesTheMission()
    {
        Play.Mission(1);
        Play.Thing("Truck", true).tag = "EvacationTruck";
        CutOutAndLEvelComplete end = Play.Zone<CutOutAndLEvelComplete>("Escape", 10, 0);
        end.CutOutShow = Play.Thing("Ending");
        end.CutOutHide = Play.Thing("World", true);
        end.gameObject.SetActive(true);
        Host.Step();
        Play.PlayerAt(10, 0);
        // Entering hides the tagged truck, and a Mesh object is also expected hidden; the ending
        // is shown.
        Assert.False(Play.Shown("Truck"));
        Assert.True(Play.Shown("Ending"));
        Assert.False(Play.Shown("Mesh"));
        Host.Run(3.1f);
        Assert.True(Play.Shown("LevelWinScreen"));
    }

    [Fact]
    public void IndoorMusicZoneRedirectAndBagThrow()
    {
        Play.Mission(1);
        BGMusicGameplay indoor = Play.Zone<BGMusicGameplay>("Indoor", 10, 0);
        // The scene's GameMusic object is handed to the indoor zone, so entering hides it and
        // stepping out to (0, 0) brings it back.
        indoor.outsideMusic = GameObject.Find("GameMusic");
        RedirectChef chef = Play.Zone<RedirectChef>("Kitchen", 10, 0);
        chef.point1 = Play.Thing("ChefPoint", true);
        chef.point2 = Scenes.Obj("Stove", null, new Vector3(40, 0, 0));
        PenelopeThrowBag bag = Play.Zone<PenelopeThrowBag>("Bed", -20, 0);
        Scenes.Set(bag, "PenelopeBag", Play.Thing("Bag", true));
        Scenes.Set(bag, "BagOnBed", Play.Thing("BagOnBed"));
        foreach (Component c in new Component[] { indoor, chef, bag }) c.gameObject.SetActive(true);
        GameObject penelope = Scenes.Obj("Penelope", null, new Vector3(-20, 0, 5), tag: Constant.TAG.Penelope);
        penelope.AddComponent<BoxCollider>();
        Host.Step();
        Play.PlayerAt(10, 0);
        Assert.False(Play.Shown("GameMusic"));
        Play.PlayerAt(0, 0);
        Assert.True(Play.Shown("GameMusic"));
        // Moving Penelope into the bed zone throws the bag within 1.6 s.
        penelope.transform.position = new Vector3(-20, 0, 0);
        Host.Run(1.6f);
        Assert.False(Play.Shown("Bag"));
        Assert.True(Play.Shown("BagOnBed"));
        // After a further 8.5 s, the chef's first point has moved to the stove's x = 40.
        Host.Run(8.5f);
        Assert.Equal(40, chef.point1.transform.position.x);
    }

    [Fact]
    public void PlayerZonesUpdateTheHintAndCompleteTheMission()
    {
        Play.Mission(1);
        Scenes.Trigger<BoxCollider>(Scenes.Obj("HintZone", null, new Vector3(10, 0, 0), tag: Constant.TAG.HINTUPDATER), new Vector3(2, 2, 2));
        Scenes.Trigger<BoxCollider>(Scenes.Obj("EndZone", null, new Vector3(20, 0, 0), tag: Constant.TAG.LevelComplete), new Vector3(2, 2, 2));
        Play.PlayerAt(10, 0);
        Assert.Equal("Take the key to the garden gate.", Play.Hint);
        Play.PlayerAt(20, 0);
        // An extra frame after entering the end zone lets the win screen show.
        Host.Step();
        Assert.True(Play.Shown("LevelWinScreen"));
    }
}
