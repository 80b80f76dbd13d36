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
        Constant.isAmazonBuild = false;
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

    public static GameObject Player { get { return GameObject.FindGameObjectWithTag(Constant.TAG.PLAYER); } }
    public static PlayerContoller Controller { get { return Player.GetComponent<PlayerContoller>(); } }

    /// <summary>The player steps to (x, z), and a frame runs.</summary>
    public static void PlayerAt(float x, float z)
    {
        Player.transform.position = new Vector3(x, 0, z);
        Host.Step();
    }

    /// <summary>A 2-unit trigger volume with T on it, made inactive so its fields can be set before Awake.</summary>
    public static T Zone<T>(string name, float x, float z, string tag = "Untagged") where T : Component
    {
        GameObject go = Scenes.Obj(name, null, new Vector3(x, 0, z), false, tag);
        go.layer = Scenes.IgnoreRaycast;
        Scenes.Trigger<BoxCollider>(go, new Vector3(2, 2, 2)).center = new Vector3(0, 1, 0);
        return go.AddComponent<T>();
    }

    public static GameObject Thing(string name, bool active = false) { return Scenes.Obj(name, null, new Vector3(30, 0, 30), active); }
    public static string Hint { get { return Get<UnityEngine.UI.Text>("HintText").text; } }

    public static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
    public static bool Printed(string line) { return Host.Output.Contains(line); }
    public static int Count(string line) { return Host.Output.Count(l => l == line); }
    public static bool Shown(string name) { return GameObject.Find(name) != null; }
}
