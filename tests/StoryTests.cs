/*
 * Tests mission one's story checkpoints. Each is built with Play.Zone at (10, 0) and has its
 * fields set through Scenes.Set while inactive; it is then activated and entered by moving the
 * player there. Assertions follow each zone's hand-off: player control taken and returned, the
 * arrow retargeted, props shown or hidden, the hint text, and the win screen. Host.Run advances
 * time past each delay. Closet builds the alarm panel shared by two tests.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StoryTests
{
    [Fact]
    public void ArrowTutorialPointsTheWayAndGivesControlBack()
    {
        Play.Mission(1);
        ArrowTutorial tutorial = Play.Zone<ArrowTutorial>("ArrowTutorial", 10, 0);
        Scenes.Set(tutorial, "target", Play.Thing("Target"));
        // The zone is turned to 90 degrees so the player can be seen to take on its facing.
        tutorial.transform.eulerAngles = new Vector3(0, 90, 0);
        tutorial.gameObject.SetActive(true);
        Host.Step();
        Play.PlayerAt(10, 0);
        Assert.Equal("Target", Play.Get<Arrow>("Arrow").target.name);
        Assert.Equal(90, Play.Player.transform.eulerAngles.y, 1);
        Assert.True(Play.Controller.controller_3D.isAutoControled);
        // After 3.1 s the target is shown, the hint changes and control returns.
        Host.Run(3.1f);
        Assert.True(Play.Shown("Target"));
        Assert.Equal("Go through the gate.", Play.Hint);
        Assert.False(Play.Controller.controller_3D.isAutoControled);
    }

    [Fact]
    public void RopeCuttingLeadsToTheLevelsEnd()
    {
        Play.Mission(1);
        AnimationTrigger rope = Play.Zone<AnimationTrigger>("Rope", 10, 0);
        GameObject end = Play.Thing("LevelEnd");
        end.tag = Constant.TAG.LevelComplete;
        end.transform.position = new Vector3(10, 0, 1);
        Scenes.Trigger<SphereCollider>(end, new Vector3(2, 0, 0));
        Scenes.Set(rope, "levelComplete", end);
        rope.gameObject.SetActive(true);
        Host.Step();
        Play.PlayerAt(10, 0);
        Assert.True(Play.Player.GetComponent<Animator>().GetBool("RopeCutting"));
        // The win screen appears between 3.9 s and 4.1 s after the player enters.
        Host.Run(3.9f);
        Assert.False(Play.Shown("LevelWinScreen"));
        Host.Run(0.2f);
        Assert.True(Play.Shown("LevelWinScreen"));
    }

    [Fact]
    public void ChangingDressLeadsToTheSelfieCheckpoint()
    {
        Play.Mission(1);
        ChangeDress dress = Play.Zone<ChangeDress>("Dressing", 10, 0);
        Scenes.Set(dress, "PlayerPositionAtEnterPassword", Play.Thing("Mirror", true));
        Scenes.Set(dress, "SelfieCheckPoint", Play.Thing("SelfieSpot"));
        Scenes.Set(dress, "SpiralParticleEffect", Play.Thing("Spiral"));
        dress.gameObject.SetActive(true);
        Host.Step();
        Play.PlayerAt(10, 0);
        Assert.True(Play.Printed("[sound] dresschange"));
        Assert.True(Play.Player.GetComponent<Animator>().GetBool("ChangeDress"));
        // Play.Thing places objects at (30, 0, 30), so x = 30 shows the player was moved to the
        // mirror.
        Assert.Equal(30, Play.Player.transform.position.x);
        Assert.True(Play.Shown("Spiral"));
        // At 1.6 s the hint updates and the spiral is hidden. One second later the selfie spot
        // appears and control is back.
        Host.Run(1.6f);
        Assert.Equal("Take the key to the garden gate.", Play.Hint);
        Assert.False(Play.Shown("Spiral"));
        Host.Run(1);
        Assert.True(Play.Shown("SelfieSpot"));
        Assert.False(Play.Controller.controller_3D.isAutoControled);
    }

    [Fact]
    public void PickObjectTutorialTakesThePlayerThereAndATapBringsThemBack()
    {
        Play.Mission(1);
        PickObjectTutorial pick = Play.Zone<PickObjectTutorial>("PickTutorial", 10, 0);
        Scenes.Set(pick, "tutorialUI", Play.Thing("TapToPick"));
        Scenes.Set(pick, "PlayerPositionAtCheckpoint", Play.Thing("PickSpot", true));
        Collider target = Play.Thing("Target", true).AddComponent<BoxCollider>();
        target.enabled = false;
        Scenes.Set(pick, "targertCollider", target);
        pick.gameObject.SetActive(true);
        Host.Step();
        Play.PlayerAt(10, 0);
        Assert.True(target.enabled);
        Assert.True(Play.Shown("TapToPick"));
        // The player is at the pick spot (x = 30); the tap returns them to the zone's x = 10 and
        // removes the tutorial.
        Assert.Equal(30, Play.Player.transform.position.x);
        pick.TapOnScreen();
        Assert.Equal(10, Play.Player.transform.position.x);
        Assert.False(Play.Shown("PickTutorial"));
        Assert.False(Play.Controller.controller_3D.isAutoControled);
    }

    /// <summary>
    /// Builds the alarm panel inside a Closet parent, with a countdown of 2 shown on a Counter
    /// label and a disabled dress collider. It also adds an inactive bathroom guard with one
    /// waypoint, so a test can see the guard appear.
    /// </summary>
    static ClosetAlarmOff Closet()
    {
        GameObject room = Scenes.Obj("Closet");
        ClosetAlarmOff closet = Play.Zone<ClosetAlarmOff>("AlarmPanel", 10, 0);
        closet.transform.SetParent(room.transform, true);
        Scenes.Audio(closet.gameObject, "closet_beep");
        Scenes.Set(closet, "count", 2);
        Text counter = Scenes.Label("Counter", room.transform);
        Scenes.Set(closet, "counterText", counter);
        Scenes.Set(closet, "PlayerPositionAtEnterPassword", Play.Thing("Keypad", true).transform);
        Scenes.Set(closet, "ParticlesOnDress", Play.Thing("DressSparkles"));
        Collider dress = Play.Thing("Dress", true).AddComponent<BoxCollider>();
        dress.enabled = false;
        Scenes.Set(closet, "dressCollider", dress);
        WayPoint post = Scenes.WayPointAt("BathroomPost", null, new Vector3(14, 0, 8));
        NPC_Controller guard = Scenes.Guard("BathroomGuard", null, new Vector3(14, 0, 6), new[] { post });
        guard.gameObject.SetActive(false);
        Scenes.Set(closet, "BathroomGuard", guard.gameObject);
        closet.redBeeper = Play.Thing("RedBeeper", true);
        closet.greenBeeper = Play.Thing("GreenBeeper");
        closet.counter = counter.gameObject;
        closet.gameObject.SetActive(true);
        return closet;
    }

    [Fact]
    public void ClosetAlarmSendsTheGuardWhenTheCountRunsOut()
    {
        Play.Mission(1);
        Closet();
        // Each 1.1 s step lowers the count by one, from 2 to 1. At 0 the alarm sounds and the
        // guard is sent, distracted, while the player is held.
        Host.Run(1.1f);
        Assert.Equal("1", Play.Get<Text>("Counter").text);
        Host.Run(1.1f);
        Assert.True(Play.Printed("[sound] cctv_alarm"));
        Assert.True(Play.Shown("BathroomGuard"));
        GameObject guard = GameObject.Find("BathroomGuard");
        Assert.True(guard.GetComponent<WayPointMovement>().isDistracted);
        Assert.True(Play.Controller.controller_3D.isAutoControled);
        float before = Vector3.Distance(guard.transform.position, Play.Player.transform.position);
        Host.Run(3);
        // Over 3 s the guard closes in on the player by more than 3 units.
        Assert.True(before - Vector3.Distance(guard.transform.position, Play.Player.transform.position) > 3);
    }

    [Fact]
    public void ReachingTheClosetFirstSwitchesTheAlarmOff()
    {
        Play.Mission(1);
        Closet();
        Host.Step();
        Play.PlayerAt(10, 0);
        // Reaching the panel first starts the password animation, and the guard never appears.
        Assert.True(Play.Player.GetComponent<Animator>().GetBool("EnterPassword"));
        Host.Run(3);
        Assert.False(Play.Shown("BathroomGuard"));
        // By 6.1 s green has replaced red. A second later the dress sparkles and the Closet is
        // removed.
        Host.Run(3.1f);
        Assert.True(Play.Shown("GreenBeeper"));
        Assert.False(Play.Shown("RedBeeper"));
        Host.Run(1);
        Assert.True(Play.Shown("DressSparkles"));
        Assert.False(Play.Shown("Closet"));
        Assert.False(Play.Controller.controller_3D.isAutoControled);
    }

    [Fact]
    public void SelfiePosesFlashesFreezesSharesAndEndsTheMission()
    {
        Play.Mission(1);
        SelfiePoint selfie = Play.Zone<SelfiePoint>("SelfiePoint", 10, 0);
        // The two effects are set by field name and created inactive at (30, 0, 30).
        foreach (string field in new[] { "SelfieUIEffect", "SelfiePoint3DEffects" }) Scenes.Set(selfie, field, Play.Thing(field));
        Scenes.Set(selfie, "CamFocusPoint", Play.Thing("Mirror", true).transform);
        Scenes.Set(selfie, "PlayerPositionAtSelfiePoint", Play.Thing("Pose", true).transform);
        Scenes.Set(selfie, "selfieToShare", new Texture2D("selfie"));
        Scenes.Set(selfie, "isLevelCompleteOnSelfie", true);
        selfie.gameObject.SetActive(true);
        Host.Step();
        Play.PlayerAt(10, 0);
        Assert.True(Play.Shown("sophieMobile"));
        Assert.Equal("Mirror", Play.Controller.lookcam.CameraFocusForCheckPoint.name);
        Host.Run(1.6f);
        Assert.True(Play.Printed("[sound] cameraflash"));
        // At 1.6 s the flash sounds and the player's animator is frozen at speed 0. After another
        // second, time itself is stopped.
        Assert.Equal(0, Play.Player.GetComponent<Animator>().speed);
        Host.Run(1);
        Assert.Equal(0, Time.timeScale);
        selfie.Share();
        Assert.Contains("Sophie Adventure", Host.Output.Find(l => l.StartsWith("[android]")));
        // SelfieDone restores timeScale to 1. 1.1 s later the phone is hidden and the mission is
        // won.
        selfie.SelfieDone();
        Assert.Equal(1, Time.timeScale);
        Host.Run(1.1f);
        Assert.False(Play.Shown("sophieMobile"));
        Assert.True(Play.Shown("LevelWinScreen"));
    }
}
