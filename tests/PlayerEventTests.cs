/*
 * Drives the player's event handlers by sending their names to the Player object. It checks what
 * each handler shows, hides, sounds or changes: the torch, timed props, footsteps, camera tilt and
 * focus, and the guide arrow's pitch. Each test starts mission one afresh through Play.Mission.
 * Host.Run and Host.Step advance game time so that delayed effects can be observed.
 */
using UnityEngine;
using Xunit;

public class PlayerEventTests
{
    [Fact]
    public void TorchIsShownThenThrownAndFallsToTheGround()
    {
        Play.Mission(1);
        Commands.Run("send Player ShowTorch");
        Assert.True(Play.Shown("torch"));
        Commands.Run("send Player ThrowTorch");
        Assert.False(Play.Shown("torch"));
        GameObject thrown = GameObject.Find("TorchToThrow");
        Assert.Null(thrown.transform.parent);
        Host.Run(2);
        // Two seconds after the throw, the detached torch rests at ground level beyond z = 4.
        Assert.Equal(0, thrown.transform.position.y);
        Assert.True(thrown.transform.position.z > 4);
    }

    [Fact]
    public void PropsShowAndHideAtTheirTimes()
    {
        Play.Mission(1);
        Commands.Run("send Player ShowEnteranceCard");
        Commands.Run("send Player ShowCrowBar");
        Commands.Run("send Player DoMakeUp");
        Commands.Run("send Player ShowMakeUp");
        Commands.Run("send Player ChangeDress");
        Assert.True(Play.Shown("EnteranceCard") && Play.Shown("crowbar") && Play.Shown("MakeUp"));
        Assert.True(Play.Player.GetComponent<Animator>().GetBool("MakeUp"));
        Assert.True(Play.Player.GetComponent<Animator>().GetBool("ChangeDress"));
        Commands.Run("send Player HideEnteranceCardWithTIme 1");
        Commands.Run("send Player HideMakeUpWithTIme 2");
        Commands.Run("send Player HideCrowBar");
        // At 1.1 s the card (1 s delay) and the crowbar are gone, but the make-up (2 s delay)
        // remains; one more second passes its time.
        Host.Run(1.1f);
        Assert.False(Play.Shown("EnteranceCard") || Play.Shown("crowbar"));
        Assert.True(Play.Shown("MakeUp"));
        Host.Run(1);
        Assert.False(Play.Shown("MakeUp"));
    }

    [Fact]
    public void FootstepsSoundOnlyWhilePlaying()
    {
        Play.Mission(1);
        Commands.Run("send Player PlayWalkSound");
        // Ending the game between two walk events leaves only the first footstep sound.
        Object.FindObjectOfType<GameManager>().GameExit();
        Commands.Run("send Player PlayWalkSound");
        Assert.Equal(1, Play.Count("[sound] footstep"));
    }

    [Fact]
    public void CameraTiltStopsAndResumesAndFocusIsSetAndReleased()
    {
        Play.Mission(1);
        PlayerContoller pc = Play.Controller;
        Commands.Run("send Player StopCameraTilt");
        Assert.Equal(2, pc.lookcam.m_TiltMax);
        // Forcing the tilt to 40 degrees after the stop shows that the next frame clamps it back
        // to the 2-degree limit.
        pc.lookcam.m_TiltAngle = 40;
        Host.Step();
        Assert.Equal(2, pc.lookcam.m_TiltAngle);
        Commands.Run("send Player ResumeCameraTile");
        Assert.Equal(75, pc.lookcam.m_TiltMax);
        pc.SetLookCamCheckPointTransform(GameObject.Find("GardenGate").transform);
        Host.Step();
        // The gate is expected at (0, 0, 15), and the camera must face it to within a dot product
        // of 0.999.
        Vector3 toGate = (new Vector3(0, 0, 15) - pc.lookcam.transform.position).normalized;
        Assert.True(Vector3.Dot(pc.lookcam.transform.forward, toGate) > 0.999f);
        pc.RemoveLookCamCheckPointTransform();
        Host.Step();
        Assert.Equal(2, pc.lookcam.transform.eulerAngles.x, 1);
    }

    [Fact]
    public void ArrowPointsAtItsTargetLevelUnlessToldToFollowHeight()
    {
        Play.Mission(1);
        Arrow arrow = Play.Get<Arrow>("Arrow");
        arrow.target = Scenes.Obj("High", null, new Vector3(0, 10, 10)).transform;
        Host.Step();
        Assert.Equal(0, arrow.transform.eulerAngles.x, 1);
        arrow.shouldFollowInYAxis = true;
        Host.Step();
        // When told to follow height, the arrow pitches up toward the raised target, so its x
        // euler angle reads 360 minus 38.3.
        Assert.Equal(360 - 38.3f, arrow.transform.eulerAngles.x, 0);
    }
}
