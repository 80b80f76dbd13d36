using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example's game afresh and plays it the way its commands do.</summary>
public static class Play
{
    public static void Start(string prefsFile = null)
    {
        Boot(prefsFile);
        Host.Run(0.5f);
    }

    /// <summary>The Splash scene is built; its first frame has not run.</summary>
    public static void Boot(string prefsFile = null)
    {
        Host.Reset();
        Host.Echo = false;
        PlayerPrefs.Use(prefsFile);
        Constant.CurrLevel = 1;
        Constant.CurrEP = 1;
        Constant.HintCount = 0;
        Constant.music = true;
        SoundManager.offSounds = false;
        CCTV.shouldStopCameraMovement = false;
        Scenes.Register();
        Host.Start();
    }

    /// <summary>From the menu into the mission, past its briefing.</summary>
    public static void Mission(int number, bool startGame = true)
    {
        Start();
        Commands.Send("MainMenu", "LevelButtonPressed", number);
        Host.Run(2.5f);
        if (startGame)
        {
            Commands.Send("HUD", "StartGame");
            Host.Run(0.5f);
        }
    }

    public static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
    public static bool Printed(string line) { return Host.Output.Contains(line); }
    public static int Count(string line) { return Host.Output.Count(l => l == line); }
    public static bool Shown(string name) { return GameObject.Find(name) != null; }
}
