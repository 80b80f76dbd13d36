/*
 * Checks guard and player-gadget behaviour in missions 1, 4 and 5: waypoint patrol, spotting,
 * chasing and catching the player, escaping, Penelope raising a general alert, CCTV sweeps and
 * dispatch, the stun gun and its tutorial, dog toys and the sit button. Each test loads a mission
 * with Play.Mission; most then add objects through Scenes or the Wall and Camera helpers, move the
 * player by its transform or Commands strings, and advance simulated time with Host.Run or
 * Host.Step before asserting on animator values, component flags, shown objects and printed lines.
 */
using UnityEngine;
using Xunit;

public class GuardTests
{
    /// <summary>
    /// Both are looked up on each access rather than cached, so they refer to the objects of the
    /// scene Play.Mission last loaded.
    /// </summary>
    static GameObject Guard { get { return GameObject.Find("Guard"); } }
    static GameObject Player { get { return GameObject.FindGameObjectWithTag(Constant.TAG.PLAYER); } }

    /// <summary>
    /// Adds a box collider of the given size at the given centre, placed by tests to stand between
    /// a guard and the player.
    /// </summary>
    static void Wall(Vector3 position, Vector3 size)
    {
        Scenes.Obj("Wall", null, position).AddComponent<BoxCollider>().size = size;
    }

    [Fact]
    public void GuardPatrolsItsWaypointsWithTheirSpeedAndWaitAndLoops()
    {
        // Timeline: after 1 s the guard walks at 1.5, at 2.5 s it has reached z 4 and idles, at 9
        // s it is at z 12, and by 12.5 s it is back below z 11.5, showing the route repeating.
        Play.Mission(1);
        Host.Run(1);
        Assert.Equal(1.5f, Guard.GetComponent<NavMeshAgent>().speed);
        Assert.Equal((int)ANIMATION_STATES.WALK, Guard.GetComponent<Animator>().GetInteger("State"));
        Host.Run(1.5f);
        Assert.Equal(4, Guard.transform.position.z, 1);
        Assert.Equal((int)ANIMATION_STATES.IDLE, Guard.GetComponent<Animator>().GetInteger("State"));
        Host.Run(6.5f);
        Assert.Equal(12, Guard.transform.position.z, 1);
        Host.Run(3.5f);
        Assert.True(Guard.transform.position.z < 11.5f);
    }

    [Fact]
    public void AGuardWithOneWaypointStaysAndADeactivatedOneWaits()
    {
        Play.Mission(1);
        // The lone guard starts at z -8 with its only waypoint at z -5 and must reach it and stay,
        // while the deactivated scene guard stays at z 2 for the full 12 s.
        WayPoint only = Scenes.WayPointAt("Only", null, new Vector3(5, 0, -5));
        NPC_Controller lone = Scenes.Guard("Lone", null, new Vector3(5, 0, -8), new[] { only });
        Guard.GetComponent<WayPointMovement>().isDeactive = true;
        Host.Run(12);
        Assert.Equal(-5, lone.transform.position.z, 1);
        Assert.Equal(2, Guard.transform.position.z, 1);
        // Clearing isDeactive lets the scene guard move past z 2.5 within 2 s.
        Guard.GetComponent<WayPointMovement>().isDeactive = false;
        Host.Run(2);
        Assert.True(Guard.transform.position.z > 2.5f);
    }

    [Fact]
    public void AGuardSeesThePlayerInTheOpenChasesAndCatches()
    {
        Play.Mission(1);
        // The catch may already happen within the first second, hence the either-or check.
        Commands.Run("walk -7 8");
        Host.Run(1);
        Assert.True(Guard.GetComponent<NPC_Controller>().isAlert || Play.Shown("LevelFailScreen"));
        // A count of exactly one means the shout plays once while the player stays in view.
        Assert.Equal(1, Play.Count("[sound] guard_hey"));
        Assert.True(Play.Printed("[sound] chase_music"));
        Host.Run(5);
        Assert.True(Play.Shown("LevelFailScreen"));
        Assert.True(Play.Printed("You Caught....."));
        Assert.Equal(1, Play.Count("[sound] levelend"));
        Assert.Single(Host.Output.FindAll(l => l.StartsWith("[analytics] progression Fail")));
    }

    [Fact]
    public void AWallHidesThePlayer()
    {
        Play.Mission(1);
        // A wall 4 wide, 3 high and 0.5 thick at z 7.5 sits between the guard and a player at z 9.
        Wall(new Vector3(-7, 1, 7.5f), new Vector3(4, 3, 0.5f));
        Player.transform.position = new Vector3(-7, 0, 9);
        Host.Run(3);
        Assert.False(Guard.GetComponent<NPC_Controller>().isAlert);
        Assert.False(Play.Printed("[sound] guard_hey"));
    }

    [Fact]
    public void APlayerWhoGetsAwayIsLetGoAndTheGuardWatchesAgain()
    {
        Play.Mission(1);
        NPC_Controller npc = Guard.GetComponent<NPC_Controller>();
        // A 6-unit escape range makes the jump to (20, 0, 0) count as getting away; the guard must
        // then patrol again with its sight collider back on and no fail screen.
        npc.escapeRange = 6;
        Player.transform.position = new Vector3(-7, 0, 8);
        Host.Run(1);
        Assert.True(npc.isAlert);
        Player.transform.position = new Vector3(20, 0, 0);
        Host.Run(1);
        Assert.False(npc.isAlert);
        Assert.True(npc.GetComponent<WayPointMovement>().enabled);
        Assert.True(npc.lineOfSight.GetComponent<Collider>().enabled);
        Assert.False(Play.Shown("LevelFailScreen"));
    }

    [Fact]
    public void PenelopeSeeingThePlayerAlertsEveryGuard()
    {
        Play.Mission(1);
        WayPoint post = Scenes.WayPointAt("Post", null, new Vector3(10, 0, 0));
        // With the player 5 units from this Penelope-tagged guard's post, the scene's other guard
        // must turn alert and get an escape range of 2000.
        NPC_Controller penelope = Scenes.Guard("Penelope", null, new Vector3(10, 0, -1), new[] { post }, Constant.TAG.Penelope);
        Player.transform.position = new Vector3(10, 0, 4);
        Host.Run(1);
        Assert.True(Guard.GetComponent<NPC_Controller>().isAlert);
        Assert.Equal(2000, Guard.GetComponent<NPC_Controller>().escapeRange);
    }

    static CCTV Camera(Vector3 position)
    {
        // The camera sits on the IgnoreRaycast layer, casts its rays from its own object and
        // watches for the player tag through a sphere trigger.
        GameObject cam = Scenes.Obj("CCTV", null, position);
        cam.layer = Scenes.IgnoreRaycast;
        Scenes.Trigger<SphereCollider>(cam, new Vector3(4, 0, 0));
        CCTV cctv = cam.AddComponent<CCTV>();
        cctv.Target_Tag = Constant.TAG.PLAYER;
        cctv.pointForRaycast = cam;
        return cctv;
    }

    [Fact]
    public void CctvSweepsWithinItsLimitAndHoldsWhenStopped()
    {
        Play.Mission(1);
        CCTV cctv = Camera(new Vector3(30, 3, 30));
        float max = 0;
        for (int i = 0; i < 100; i++)
        {
            Host.Step();
            // Yaw above 180 is folded to its distance below 360, so 315 counts as 45; over 100
            // frames the widest swing either way must fall between 45 and 50.1 degrees.
            float yaw = cctv.transform.eulerAngles.y;
            max = Mathf.Max(max, yaw > 180 ? 360 - yaw : yaw);
        }
        Assert.InRange(max, 45, 50.1f);
        // One step lets the stop flag take effect before the held yaw is sampled; a further second
        // must not change it.
        Player.GetComponent<PlayerContoller>().ShouldCameraMovementStop = true;
        Host.Step();
        float held = cctv.transform.eulerAngles.y;
        Host.Run(1);
        Assert.Equal(held, cctv.transform.eulerAngles.y);
    }

    [Fact]
    public void CctvSendsTheNearestGuardThatIsNotStunnedAndAlertEndsWhenHeGivesUp()
    {
        Play.Mission(1);
        WayPoint post = Scenes.WayPointAt("Post", null, new Vector3(6, 0, -12));
        NPC_Controller near = Scenes.Guard("Near", null, new Vector3(6, 0, -13), new[] { post });
        WayPoint post2 = Scenes.WayPointAt("Post2", null, new Vector3(3, 0, -12));
        NPC_Controller nearest = Scenes.Guard("Nearest", null, new Vector3(3, 0, -13), new[] { post2 });
        Host.Run(2);
        // The added guards get 2 s to settle at their posts; Nearest is then stunned, so the
        // camera must send Near and leave the scene's own Guard on patrol.
        nearest.Stunned(100);
        Camera(new Vector3(6, 3, -2));
        Player.transform.position = new Vector3(6, 0, -1);
        Host.Run(0.2f);
        Assert.True(near.GetComponent<WayPointMovement>().isDistracted);
        Assert.False(Guard.GetComponent<WayPointMovement>().isDistracted);
        Assert.True(Play.Shown("AlertFrame"));
        Assert.True(Play.Printed("[sound] cctv_alarm"));
        // With the player gone, 8 s is enough for Near to give up, which must end both the alert
        // frame and the CCTV alarm.
        Player.transform.position = new Vector3(0, 0, 0);
        Host.Run(8);
        Assert.False(near.GetComponent<WayPointMovement>().isDistracted);
        Assert.False(Play.Shown("AlertFrame"));
        Assert.False(Play.Shown("CCTVAlarm"));
    }

    [Fact]
    public void CctvSendsTheLastGuardWhenEveryOtherIsStunned()
    {
        Play.Mission(1);
        NPC_Controller last = Scenes.Guard("Last", null, new Vector3(6, 0, -13), new[] { Scenes.WayPointAt("Post", null, new Vector3(6, 0, -12)) });
        Host.Run(2);
        // With the scene guard stunned, Last is the only guard left to answer the camera.
        Guard.GetComponent<NPC_Controller>().Stunned(100);
        Camera(new Vector3(6, 3, -2));
        Player.transform.position = new Vector3(6, 0, -1);
        Host.Run(0.2f);
        Assert.True(last.GetComponent<WayPointMovement>().isDistracted);
        Assert.True(Play.Shown("AlertFrame"));
    }

    [Fact]
    public void StunGunAimsFiresStunsDropsThePocketAndRecharges()
    {
        Play.Mission(5);
        NPC_Controller npc = Guard.GetComponent<NPC_Controller>();
        // A hidden wallet is made the guard's child and set as the object it drops when stunned.
        npc.PocketObject = Scenes.Obj("Wallet", Guard.transform, new Vector3(0, 1, 0), false);
        Player.transform.position = new Vector3(-4, 0, 2);
        // The player is turned to yaw -90 and the camera rig to the same look angle, so both face
        // the same way for the shot.
        Player.transform.eulerAngles = new Vector3(0, -90, 0);
        Play.Get<UnityStandardAssets.Cameras.FreeLookCam>("CameraRig").m_LookAngle = -90;
        Host.Step();
        Commands.Run("tap Guard");
        Assert.False(Player.GetComponent<Animator>().GetBool("Shoot"));

        Commands.Run("send HUD Stunned");
        Assert.True(Player.GetComponent<StunGun>().is_aiming);
        Assert.True(Player.GetComponent<Animator>().GetBool("IsAim"));
        // Line of sight is made active before the shot; it must be active again once the guard
        // recovers.
        npc.lineOfSight.gameObject.SetActive(true);
        Commands.Run("tap Guard");
        Assert.True(Player.GetComponent<Animator>().GetBool("Shoot"));
        Assert.True(Play.Printed("[sound] stun_gun"));
        // The Fire message is sent by hand; it must stun the guard and zero its agent speed.
        Commands.Run("send Player Fire");
        Assert.True(npc.stunned);
        Assert.Equal(0, npc.NavAgent.speed);
        // By 3.1 s the gun shows empty and the wallet lies free with no parent; by 10.1 s the
        // guard is up again and the gun recharged.
        Host.Run(3.1f);
        Assert.True(Object.FindObjectOfType<HUD>().EmptyStunGun());
        Assert.True(Play.Shown("Wallet"));
        Assert.Null(GameObject.Find("Wallet").transform.parent);
        Host.Run(7);
        Assert.False(npc.stunned);
        Assert.True(npc.lineOfSight.gameObject.activeSelf);
        Assert.False(Object.FindObjectOfType<HUD>().EmptyStunGun());
    }

    [Fact]
    public void AGuardThatDoesNotRecoverStaysDown()
    {
        Play.Mission(5);
        NPC_Controller npc = Guard.GetComponent<NPC_Controller>();
        // With recovery off, a 1-second stun must still hold after 8 s and the guard must not
        // leave z 2.
        npc.ShouldPlayerRehabilate = false;
        npc.Stunned(1);
        Host.Run(8);
        Assert.True(npc.stunned);
        Assert.Equal(2, Guard.transform.position.z, 1);
    }

    [Fact]
    public void StunGunPickUpLeadsIntoTheTutorialShot()
    {
        Play.Mission(1);
        // The tutorial panel, its guard hand and the tutorial camera start inactive; Scenes.Set
        // fills the named fields on the components.
        GameObject tutorial = Scenes.Obj("StunTutorial", null, default(Vector3), false);
        StunGunTutorial steps = tutorial.AddComponent<StunGunTutorial>();
        Scenes.Set(steps, "HandForStunBtn", Scenes.Obj("HandOnButton", tutorial.transform));
        Scenes.Set(steps, "HandForStunGuard", Scenes.Obj("HandOnGuard", tutorial.transform, active: false));
        GameObject tutorialCam = Scenes.Obj("TutorialCamera", null, default(Vector3), false);
        GameObject freeze = Scenes.Obj("FreezeZone", null, new Vector3(-7, 0, 4));
        Scenes.Trigger<BoxCollider>(freeze, new Vector3(2, 2, 2));
        PlayerMovementZero zero = freeze.AddComponent<PlayerMovementZero>();
        Scenes.Set(zero, "cameraForStunTutorial", tutorialCam);
        Scenes.Set(zero, "stunnGunTutorial", tutorial);
        GameObject pick = Scenes.Obj("StunGunPickUp", null, new Vector3(1, 0.5f, 2), tag: Constant.TAG.COLLECTABLE);
        pick.layer = Scenes.InteractableLayer;
        Scenes.Trigger<SphereCollider>(pick, new Vector3(0.4f, 0, 0));
        StunGunCollection collect = pick.AddComponent<StunGunCollection>();
        collect.OldGuard = Scenes.Obj("OldGuard");
        collect.cameraForStunTutorial = tutorialCam;
        collect.playerPositionAtStunTurotial = Scenes.Obj("TutorialSpot", null, new Vector3(-4, 0, 6));
        collect.cameraFocusPointAtStunTutorial = Guard;
        Host.Step();

        // The tap must show the stun button; 1.6 s later the old guard is hidden and the player
        // stands under auto control at the tutorial spot, and 2 s after that the panel shows and
        // the guard is halted.
        Commands.Run("tap StunGunPickUp");
        Assert.True(Play.Shown("StunGunButton"));
        Host.Run(1.6f);
        Assert.False(Play.Shown("OldGuard"));
        Assert.Equal(new Vector3(-4, 0, 6), Player.transform.position);
        Assert.True(Player.GetComponent<JoyStickNew.Controller3DExample>().isAutoControled);
        Host.Run(2);
        Assert.True(Play.Shown("StunTutorial"));
        Assert.Equal(0, Guard.GetComponent<NavMeshAgent>().speed);

        Commands.Run("send HUD Stunned");
        Host.Step();
        Assert.True(Play.Shown("HandOnGuard"));
        // The queued input presses the mouse at the origin and calls StunShootTutorial inside the
        // next frame, which must hide the guard hand.
        Host.QueueInput(() => { Input.Mouse(Vector2.zero, true); steps.StunShootTutorial(); });
        Host.Step();
        Assert.False(Play.Shown("HandOnGuard"));
        Commands.Run("send Player Fire");
        Assert.True(Guard.GetComponent<NPC_Controller>().stunned);
    }

    [Fact]
    public void ThreeToysAMissionOneAtATimeAndTheGuardGoesToWhereItLands()
    {
        Play.Mission(4);
        Player.transform.position = new Vector3(-7, 0, -3.5f);
        // A second press while the first throw is under way must not throw, leaving the counter at
        // 2.
        Commands.Run("send HUD DistractByDogToys");
        Commands.Run("send HUD DistractByDogToys");
        Assert.Equal("2", Play.Get<UnityEngine.UI.Text>("DogToysCounter").text);
        Assert.True(Player.GetComponent<JoyStickNew.Controller3DExample>().isAutoControled);
        Player.transform.position = new Vector3(3, 0, -3.5f);
        // Within 2.5 s control returns, the toy sounds, the guard is given a time of 3 and ends
        // within 1.5 of the toy.
        Host.Run(2.5f);
        Assert.False(Player.GetComponent<JoyStickNew.Controller3DExample>().isAutoControled);
        Assert.True(Play.Printed("[sound] toysound"));
        Assert.True(Play.Printed("Objectname is Guard and Value to time is 3"));
        Assert.True(Vector3.Distance(GameObject.Find("DogToy(Clone)").transform.position, Guard.transform.position) < 1.5f);
        Host.Run(2);
        // Throws two and three use up the count of three; the last press finds none left and the
        // counter stays at 0.
        Commands.Run("send HUD DistractByDogToys");
        Host.Run(4.1f);
        Commands.Run("send HUD DistractByDogToys");
        Host.Run(4.1f);
        Commands.Run("send HUD DistractByDogToys");
        Assert.Equal("0", Play.Get<UnityEngine.UI.Text>("DogToysCounter").text);
    }

    [Fact]
    public void SitButtonSitsAndStandsAndForceStandResetsIt()
    {
        Play.Mission(1);
        Animator animator = Player.GetComponent<Animator>();
        // First press sits, second stands; once Sit is cleared by hand, ForceStandUp resets the
        // button so the next press sits again.
        Commands.Run("send HUD Sit");
        Assert.True(animator.GetBool("Sit"));
        Commands.Run("send HUD Sit");
        Assert.True(animator.GetBool("StandUp"));
        animator.SetBool("Sit", false);
        Commands.Run("send Player ForceStandUp");
        Commands.Run("send HUD Sit");
        Assert.True(animator.GetBool("Sit"));
    }
}
