/*
 * Plays the game end to end through text commands, from the splash and menu into mission one's win
 * screen. It also checks that saved progress survives a restart when both starts share a
 * preferences file.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartTests
{
    [Fact]
    public void SplashThroughTheMenuIntoMissionOneAndToItsWinScreen()
    {
        Play.Start();
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        Commands.Run("send MainMenu LevelButtonPressed 1");
        Commands.Run("wait 2.5");
        Assert.Equal("GamePlay", SceneManager.GetActiveScene().name);
        Commands.Run("send HUD StartGame");
        Commands.Run("walk 1.5 4.5");
        Commands.Run("tap Key");
        Commands.Run("wait 2");
        Commands.Run("walk 0 13");
        Commands.Run("wait 4");
        Assert.True(Play.Shown("LevelWinScreen"));
        Assert.True(Play.Printed("[analytics] progression Complete Neighbour:Episode1:Mission1 score 0"));
        // The gate leaf has swung open to x = 3.
        Assert.Equal(3f, Play.Get<Transform>("GateLeaf").position.x, 2);
    }

    [Fact]
    public void SavedProgressSurvivesARestart()
    {
        // The temporary file backs PlayerPrefs for both starts, so the second start reads what the
        // first wrote; it is deleted afterwards.
        string file = Path.GetTempFileName();
        Play.Start(file);
        PreferenceManager.setLevelLockingIndex(4);
        Play.Start(file);
        Assert.Equal(4, PreferenceManager.getLevelLockingIndex());
        File.Delete(file);
    }
}
