/*
 * Walks the menu and mission flow: splash, main menu and its links, level selection with briefing
 * and storyboard, pause, win and fail screens, ads and the rate-us panel. Play.Boot, Play.Start
 * and Play.Mission set up a starting state, "send" and "key" strings run through Commands drive
 * the screens, and Host.Run advances time so delayed scene loads finish; results come from the
 * active scene name, Constant and PreferenceManager values, shown objects and tagged lines in
 * Host.Output.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuFlowTests
{
    [Fact]
    public void SplashLogsItsEventWipesProgressWhenAskedAndOpensTheMenu()
    {
        Play.Boot();
        // The unlock index starts at 6; with deletePref set the splash wipes saved progress, so it
        // reads back as 1.
        PreferenceManager.setLevelLockingIndex(6);
        Play.Get<Splash>("Splash").deletePref = true;
        Host.Run(0.2f);
        Assert.True(Play.Printed("[analytics] design Splash"));
        Assert.Equal(1, PreferenceManager.getLevelLockingIndex());
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void MenuMusicFollowsTheSetting()
    {
        Play.Start();
        Assert.True(Play.Shown("MenuMusic"));
        // Music plays after a normal start; after a boot with Constant.music off, the menu music
        // must be hidden.
        Play.Boot();
        Constant.music = false;
        Host.Run(0.5f);
        Assert.False(Play.Shown("MenuMusic"));
    }

    [Fact]
    public void LevelScreenOpensAndClosesAndALevelStartsTwoSecondsAfterItsBriefing()
    {
        Play.Start();
        Commands.Run("send MainMenu SettingButtonPressed");
        Assert.True(Play.Shown("SettingsPopUp"));
        Commands.Run("send MainMenu PlayButtonPressed");
        Assert.True(Play.Shown("LevelScreen"));
        Commands.Run("send MainMenu BackButtonPressed");
        Assert.False(Play.Shown("LevelScreen"));
        // Level 3 selects descriptions[2], the list being zero-based; the scene is still the menu
        // at 1.5 s and the game by 2.1 s.
        Commands.Run("send MainMenu LevelButtonPressed 3");
        Assert.Equal(3, Constant.CurrLevel);
        Assert.Equal(Constant.descriptions[2], Play.Get<Text>("DescriptionText").text);
        Host.Run(1.5f);
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        Host.Run(0.6f);
        Assert.Equal("GamePlay", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void TheIntroLevelShowsTheStoryboardWhoseContinueBriefsAndStartsMissionOne()
    {
        Play.Start();
        // Level 0 opens the storyboard with no briefing; Continue then shows descriptions[0] and
        // starts mission 1.
        Commands.Run("send MainMenu LevelButtonPressed 0");
        Assert.True(Play.Shown("StoryBoard"));
        Assert.False(Play.Shown("DescriptionPanel"));
        Commands.Run("send MainMenu ContinueStoryBoard");
        Assert.False(Play.Shown("StoryBoard"));
        Assert.Equal(Constant.descriptions[0], Play.Get<Text>("DescriptionText").text);
        Host.Run(2.1f);
        Assert.Equal("GamePlay", SceneManager.GetActiveScene().name);
        Assert.Equal(1, Constant.CurrLevel);
    }

    [Fact]
    public void MenuLinksOpenTheirPagesAndShareReachesTheShareSheet()
    {
        Play.Start();
        Commands.Run("send MainMenu RateUsButtonPressed");
        // Rating sets the has-rated flag as well as opening the rating page.
        Assert.True(PreferenceManager.getHasRated());
        Assert.True(Play.Printed("[url] " + Constant.PLAYSTOR_RATEUS));
        Commands.Run("send MainMenu PolicyButtonPressed");
        Assert.True(Play.Printed("[url] https://policy.example/privacy-b"));
        Commands.Run("send MainMenu FacebookButtonPressed");
        Commands.Run("send MainMenu TwitterButtonPressed");
        Assert.True(Play.Printed("[url] https://facebook.example/neighbourgame"));
        Assert.True(Play.Printed("[url] https://twitter.example/neighbourgame"));
        // Share must reach Android as an activity start with the image attached as a stream extra.
        Play.Get<MainMenu>("MainMenu").Share(new Texture2D("selfie"));
        string share = Host.Output.Find(l => l.StartsWith("[android] "));
        Assert.Contains("startActivity", share);
        Assert.Contains("EXTRA_STREAM", share);
    }

    [Fact]
    public void MissionStartHoldsPlayBehindTheBriefingAndGatesTheGadgets()
    {
        // Mission 3 loaded without starting: time stands still behind the briefing, both gadget
        // buttons stay hidden and both ads are loaded.
        Play.Mission(3, false);
        Assert.Equal(0, Time.timeScale);
        Assert.False(Play.Shown("StunGunButton"));
        Assert.False(Play.Shown("DogToyButton"));
        Assert.True(Play.Printed("[ad] loaded Video Small"));
        Assert.True(Play.Printed("[ad] loaded CPOverAll Small"));
        // StartGame resumes time, points the arrow at the key, shows the first hint and logs a
        // progression start with score 0.
        Commands.Run("send HUD StartGame");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Play.Shown("DescriptionPanel"));
        Assert.Equal(Play.Get<Transform>("Key"), Play.Get<Arrow>("Arrow").target);
        Assert.Equal("Find the key.", Play.Get<Text>("HintText").text);
        Assert.True(Play.Printed("[analytics] progression Start Neighbour:Episode1:Mission3 score 0"));

        // From mission 5 both gadget buttons are shown.
        Play.Mission(5, false);
        Assert.True(Play.Shown("StunGunButton"));
        Assert.True(Play.Shown("DogToyButton"));
    }

    [Fact]
    public void PauseOpensOnlyOverPlayAndEscapeResumes()
    {
        Play.Mission(1, false);
        // Escape before the game starts must not open pause; afterwards it toggles pause, freezing
        // time and hiding the HUD.
        Commands.Run("key Escape");
        Assert.False(Play.Shown("PauseScreen"));
        Commands.Run("send HUD StartGame");
        Commands.Run("key Escape");
        Assert.True(Play.Shown("PauseScreen"));
        Assert.Equal(0, Time.timeScale);
        Assert.False(Play.Shown("HUDItems"));
        Commands.Run("key Escape");
        Assert.False(Play.Shown("PauseScreen"));
        Assert.Equal(1, Time.timeScale);
        Assert.True(Play.Shown("HUDItems"));
    }

    [Fact]
    public void PauseHomeAndRetryEndTheMissionAndLoadTheirScene()
    {
        Play.Mission(2);
        Commands.Run("send HUD OnPausePressed");
        // Retry ends the mission with state EXIT and shows a loading text; 2.1 s later the mission
        // is reloaded and waits at its start button.
        Commands.Run("send PauseScreen OnRetryPressed");
        Assert.Equal(GameState.EXIT, Object.FindObjectOfType<GameManager>().state);
        Assert.Equal("Loading mission 2...", Play.Get<Text>("DescriptionText").text);
        Host.Run(2.1f);
        Assert.Equal("GamePlay", SceneManager.GetActiveScene().name);
        Assert.True(Play.Shown("StartButton"));
        Commands.Run("send HUD StartGame");
        Commands.Run("send HUD OnPausePressed");
        Commands.Run("send PauseScreen OnHomePressed");
        Host.Run(2.1f);
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void WinningAdvancesTheMissionAndRaisesTheUnlockOnce()
    {
        Play.Mission(4);
        // Two completions must log one Complete event and raise level and unlock index to 5 just
        // once.
        Commands.Run("send Player ShowCompleteLevel");
        Commands.Run("send Player ShowCompleteLevel");
        Assert.Single(Host.Output.FindAll(l => l.StartsWith("[analytics] progression Complete")));
        Assert.Equal(5, Constant.CurrLevel);
        Assert.Equal(5, PreferenceManager.getLevelLockingIndex());
        Assert.True(Play.Printed("[ad] shown CPOverAll Small"));
        // Next shows the video ad and, after 3.1 s, the briefing for level 5.
        Commands.Run("send LevelWinScreen OnNextPressed");
        Assert.True(Play.Printed("[ad] shown Video Small"));
        Host.Run(3.1f);
        Assert.Equal(Constant.descriptions[4], Play.Get<Text>("DescriptionText").text);
    }

    [Fact]
    public void WinScreenRetryReplaysAndHomeGoesToTheMenu()
    {
        Play.Mission(6);
        Commands.Run("send Player ShowCompleteLevel");
        // Retry replays the same mission, keeping CurrLevel at 6; Home shows a loading text and
        // then the menu.
        Commands.Run("send LevelWinScreen OnRetryPressed");
        Host.Run(2.1f);
        Assert.Equal(6, Constant.CurrLevel);
        Commands.Run("send HUD StartGame");
        Commands.Run("send Player ShowCompleteLevel");
        Commands.Run("send LevelWinScreen OnHomePressed");
        Assert.Equal("Loading the main menu...", Play.Get<Text>("DescriptionText").text);
        Host.Run(2.1f);
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void NextHidesAfterMissionElevenAndWrapsAfterThirteen()
    {
        // No Next button after mission 11; after mission 13, Next wraps CurrLevel to 1 and goes
        // back to the menu.
        Play.Mission(11);
        Commands.Run("send Player ShowCompleteLevel");
        Assert.False(Play.Shown("NextButton"));
        Play.Mission(13);
        Commands.Run("send Player ShowCompleteLevel");
        Commands.Run("send LevelWinScreen OnNextPressed");
        Host.Run(2.1f);
        Assert.Equal(1, Constant.CurrLevel);
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void FailingNeverFollowsAWinAndItsRetryReplaysTheMission()
    {
        Play.Mission(2);
        Commands.Run("send Player ShowCompleteLevel");
        // A fail after a win must not show the fail screen.
        Object.FindObjectOfType<GameManager>().OnLevelFail();
        Host.Run(0.2f);
        Assert.False(Play.Shown("LevelFailScreen"));

        Play.Mission(2);
        // A fail on a fresh mission 2 shows the screen and logs a progression Fail; Retry keeps
        // level 2 and Home returns to the menu.
        Object.FindObjectOfType<GameManager>().OnLevelFail();
        Host.Run(0.2f);
        Assert.True(Play.Shown("LevelFailScreen"));
        Assert.True(Play.Printed("[analytics] progression Fail Neighbour:Episode1:Mission2 score 0"));
        Commands.Run("send LevelFailScreen OnRetryPressed");
        Host.Run(2.1f);
        Assert.Equal(2, Constant.CurrLevel);
        Assert.True(Play.Shown("StartButton"));
        Commands.Run("send HUD StartGame");
        Object.FindObjectOfType<GameManager>().OnLevelFail();
        Host.Run(0.2f);
        Commands.Run("send LevelFailScreen OnHomePressed");
        Host.Run(2.1f);
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void LeavingAScreenShowsTheCrossPromotionWhenNoVideoIsLoaded()
    {
        Play.Mission(1);
        Commands.Run("send HUD OnPausePressed");
        // Showing the video first leaves none loaded, so leaving the pause screen must fall back
        // to the large cross-promotion ad.
        TapdaqManager.Instance.ShowVideo();
        Commands.Run("send PauseScreen OnHomePressed");
        Assert.True(Play.Printed("[ad] shown CPOverAll Large"));
    }

    [Fact]
    public void RateUsPanelShowsUntilTheGameIsRated()
    {
        Play.Mission(1);
        HUD hud = Object.FindObjectOfType<HUD>();
        hud.ShowRateUsPanel();
        Assert.True(Play.Shown("RateUsPanel"));
        Commands.Run("send HUD RateUsPressed");
        Assert.False(Play.Shown("RateUsPanel"));
        Assert.True(Play.Printed("[url] " + Constant.PLAYSTOR_RATEUS));
        // Once the game is rated, the panel must not show again.
        hud.ShowRateUsPanel();
        Assert.False(Play.Shown("RateUsPanel"));
    }
}
