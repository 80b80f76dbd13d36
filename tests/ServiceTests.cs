/*
 * Covers the game's supporting services after a fresh start. These are preference flags and
 * counters, analytics events and their silencing on an Amazon build, and the sound manager's clips
 * and mute. They also include the ad demo screen, touch look control, click-to-place targeting and
 * a batch of small prop behaviours. Sound, analytics and ad calls appear as prefixed lines in
 * Host.Output, which is cleared to isolate what one step prints. Other results are read from
 * component state after Host.Step or Host.Run advances time.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ServiceTests
{
    [Fact]
    public void StunCounterWriteMarksItsTutorialAndFlagsKeepTheirDefaults()
    {
        Play.Start();
        Assert.False(PreferenceManager.getStunGunTutorial());
        Assert.Equal(100, PreferenceManager.GetCurrentBalance());
        PreferenceManager.SetStunCounter(1);
        PreferenceManager.setStoryBoardShown();
        PreferenceManager.setRewardedVideoPlayed(3);
        // Only the stun counter was written, yet the stun gun tutorial now reads as done, so that
        // write also marks the tutorial.
        Assert.True(PreferenceManager.getStunGunTutorial());
        Assert.Equal(1, PreferenceManager.GetStunCounter());
        Assert.True(PreferenceManager.getStoryBoardShown());
        Assert.Equal(3, PreferenceManager.getRewardedVideoPlayed());
    }

    [Fact]
    public void AnalyticsEventsReachTheServiceExceptOnAnAmazonBuild()
    {
        Play.Start();
        // CurrEP 3 appears in the progression path as Episode3, joined to "W" and "Mission2" with
        // colons. No score was given, so the line shows score 0.
        Constant.CurrEP = 3;
        GA_Manager.LogProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Complete, "W", "Episode", "Mission2");
        GA_Manager.LogBusinessEvent(199, "coins_pack");
        Assert.True(Play.Printed("[analytics] progression Complete W:Episode3:Mission2 score 0"));
        Assert.True(Play.Printed("[analytics] business 199 USD CoinsPack:coins_pack InAPP"));
        // A single business call also yields a resource Source line for the same coins pack.
        Assert.True(Play.Printed("[analytics] resource Source 0 Coins InAPP:coins_pack"));
        Host.Output.Clear();
        // With the Amazon flag set, design, progression and resource events all print nothing.
        Constant.isAmazonBuild = true;
        GA_Manager.LogDesignEvent("Shop");
        GA_Manager.LogProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Start, "W", "Episode", "Mission2");
        GA_Manager.LogResourceEvent(GameAnalyticsSDK.GAResourceFlowType.Sink, "Coins", 5, "Shop", "hint");
        Assert.Empty(Host.Output);
    }

    [Fact]
    public void SoundsPlayTheirClipsUntilMutedAndTheManagerOutlivesScenes()
    {
        Play.Start();
        SoundManager sounds = UnityEngine.Object.FindObjectOfType<SoundManager>();
        Play.Mission(1);
        // After the mission loads, the manager found is still named SoundManager.
        sounds = UnityEngine.Object.FindObjectOfType<SoundManager>();
        Assert.Equal("SoundManager", sounds.name);
        Host.Output.Clear();
        // Plays every SoundEfect value once and expects 17 sound lines in total.
        foreach (SoundManager.SoundEfect effect in Enum.GetValues(typeof(SoundManager.SoundEfect))) sounds.PlaySound(effect);
        Assert.Equal(17, Host.Output.FindAll(l => l.StartsWith("[sound] ")).Count);
        Assert.True(Play.Printed("[sound] guard_hit") && Play.Printed("[sound] toysound") && Play.Printed("[sound] cameraflash"));
        sounds.StopSound(SoundManager.SoundEfect.CLICK);
        Assert.False(sounds.efxSource.isPlaying);
        sounds.RandomizeSfx(sounds.DOG, sounds.TYPING);
        // RandomizeSfx leaves the pitch within 5% of 1 and starts the effects source.
        Assert.InRange(sounds.efxSource.pitch, 0.95f, 1.05f);
        Assert.True(sounds.efxSource.isPlaying);
        sounds.StopSingle(sounds.efxSource);
        sounds.startCCTVAlarm();
        Assert.True(Play.Printed("[sound] cctv_alarm"));
        sounds.stopCCTVAlarm();
        Assert.False(Play.Shown("CCTVAlarm"));
        // After TurnOffSounds, neither the effect path nor PlaySingle prints a sound line.
        sounds.TurnOffSounds();
        Host.Output.Clear();
        sounds.PlaySound(SoundManager.SoundEfect.CLICK);
        sounds.PlaySingle(sounds.guardHit);
        Assert.Empty(Host.Output);
    }

    [Fact]
    public void AdsTestScreenRequestsShowsAndRewards()
    {
        Play.Mission(1);
        TapdaqDemoGUI demo = Play.Thing("AdsDemo", true).AddComponent<TapdaqDemoGUI>();
        demo.rewardtxt = Scenes.Label("Reward", demo.transform);
        Host.Step();
        demo.ShowInterstitial();
        // Before Init, showing an interstitial reports it as not loaded.
        Assert.True(Play.Printed("[ad] not loaded Interstitial Small"));
        demo.Init();
        demo.RequestCategoryLarge();
        Assert.True(Play.Printed("Demo: Ad Is Available. [Type: CPCategory, Size: Large"));
        demo.ShowCategoryLarge();
        Assert.True(Play.Printed("[ad] shown CPCategory Large"));
        demo.ClickOverAll();
        Assert.True(Play.Printed("[ad] GetItNow CPOverAll"));
        // Readiness is queried before and after loading, so both a false line and a true line are
        // logged.
        demo.isRewardedAdready();
        demo.LoadRewardedVideo();
        demo.isRewardedAdready();
        Assert.True(Play.Printed("Demo: isRewardedAdReadyFalse") && Play.Printed("Demo: isRewardedAdReadyTrue"));
        demo.ShowRewardedVideo();
        Assert.Equal("Reward:==1", demo.rewardtxt.text);
    }

    /// <summary>
    /// Queues one touch at height 300 with finger id 2, then runs one frame so the input is read in
    /// that frame.
    /// </summary>
    static void Finger(float x, TouchPhase phase)
    {
        Touch touch = new Touch { fingerId = 2, position = new Vector2(x, 300), phase = phase };
        Host.QueueInput(() => Input.AddTouch(touch));
        Host.Step();
    }

    [Fact]
    public void ASwipeTurnsTheCameraWhichCoastsAndStops()
    {
        Play.Mission(1);
        var look = Play.Controller.lookcam;
        Finger(900, TouchPhase.Began);
        Finger(930, TouchPhase.Moved);
        // A 30-pixel move gives an axis magnitude of 0.9, checked to three places.
        Assert.Equal(0.9f, ((Vector3)look.touchpad.CurrentAxisValues).magnitude, 3);
        Finger(960, TouchPhase.Moved);
        Finger(960, TouchPhase.Ended);
        // The look angle keeps growing for half a second after the finger lifts. By 2.5 s it has
        // stopped, so a further 0.5 s leaves it unchanged.
        float lifted = look.m_LookAngle;
        Host.Run(0.5f);
        Assert.True(look.m_LookAngle > lifted);
        Host.Run(2);
        float stopped = look.m_LookAngle;
        Host.Run(0.5f);
        Assert.Equal(stopped, look.m_LookAngle);
    }

    /// <summary>
    /// Records the transform passed to SetTarget so the test can read which one arrived.
    /// </summary>
    class TargetCatcher : MonoBehaviour
    {
        public Transform got;
        void SetTarget(Transform target) { got = target; }
    }

    [Fact]
    public void AClickPlacesTheTargetAboveTheSurfaceItHits()
    {
        Play.Mission(1);
        // This 100 × 1 × 100 box has its top at y = 0 and gives the click something to hit; the
        // marker should land 1.5 above it.
        Scenes.Obj("Floor", null, new Vector3(0, -0.5f, 0)).AddComponent<BoxCollider>().size = new Vector3(100, 1, 100);
        var place = Play.Thing("Marker", true).AddComponent<UnityStandardAssets.SceneUtils.PlaceTargetWithMouse>();
        place.setTargetOn = Play.Thing("Agent", true);
        TargetCatcher catcher = place.setTargetOn.AddComponent<TargetCatcher>();
        // The mouse is at (200, 60) with the button down for one frame.
        Host.QueueInput(() => Input.Mouse(new Vector2(200, 60), true));
        Host.Step();
        Assert.Equal(1.5f, place.transform.position.y, 3);
        Assert.Equal(place.transform, catcher.got);
    }

    [Fact]
    public void SmallPropsBlinkPlayTurnHideAndTrigger()
    {
        Play.Mission(1);
        GameObject props = Play.Thing("Props");
        Beeper beeper = props.AddComponent<Beeper>();
        // With maxTime 1, the light is still shown at 0.4 s but hidden by 1.4 s.
        beeper.beeper = Play.Thing("Light", true);
        beeper.maxTime = 1;
        AudioPlayRandomTime random = props.AddComponent<AudioPlayRandomTime>();
        random.sounds = Scenes.Audio(props, "crickets", false);
        random.enable = true;
        // Equal minimum and maximum repeat the crickets every 0.5 s, so about 3 s yields at least
        // five plays.
        random.minDuration = random.maxDuration = 0.5f;
        props.AddComponent<ConstantRotate>();
        // After givenTime 3, Props is gone by the 3.0 s total run.
        props.AddComponent<DisableObject>().givenTime = 3;
        Animator civilian = props.AddComponent<Animator>();
        Scenes.Set(props.AddComponent<ChangeCivilianAniamtion>(), "myAnim", civilian);
        NpcEvents npc = props.AddComponent<NpcEvents>();
        Scenes.Set(npc, "pan", Play.Thing("Pan", true));
        TemporaryHUD hud = props.AddComponent<TemporaryHUD>();
        hud.image = Play.Thing("Banner");
        props.AddComponent<ScriptJustForEvent>();
        // Activating Props starts all its components together. The civilian's SetFree flag and the
        // tutorial design event are in place at once.
        props.SetActive(true);
        Assert.True(civilian.GetBool("SetFree"));
        Assert.True(Play.Printed("[analytics] design Tutorial:Level3:Step3"));
        Host.Run(0.4f);
        Assert.True(Play.Shown("Light"));
        Assert.False(Play.Shown("Pan"));
        Commands.Run("send Props ShowPan");
        Commands.Run("send Props EnableImage");
        Assert.True(Play.Shown("Pan") && Play.Shown("Banner"));
        Host.Run(1);
        Assert.False(Play.Shown("Light"));
        // By 1.4 s, ConstantRotate has turned the yaw to about 359.9 degrees.
        Assert.Equal(359.9f, props.transform.eulerAngles.y, 0);
        Host.Run(1.6f);
        Assert.True(Play.Count("[sound] crickets") >= 5);
        Assert.False(Play.Shown("Props"));
    }
}
