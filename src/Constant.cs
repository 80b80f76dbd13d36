using UnityEngine;

/// <summary>
/// Names, settings and texts shared by every script, and the game's links.
/// </summary>
public class Constant
{
    public class TAG
    {
        public const string MUSIC = "Music";
        public const string PLAYER = "Player";
        public const string COLLECTABLE = "Collectable";
        public const string LevelComplete = "LevelComplete";
        public const string HINTUPDATER = "HintUpdater";
        public const string HINT = "Hint";
        public const string INVENTORY = "Inventory";
        public const string NPC = "NPC";
        public const string Penelope = "Penelope";
        public const string WAY_POINT = "WayPoint";
        // Also the name of the object, which LineOfSight finds with GameObject.Find.
        public const string DISTRACT_WAY_POINT = "DistractWayPoint";
    }

    public class SCENE
    {
        public const string GAME_PLAY = "GamePlay";
        public const string MAIN_MENU = "MainMenu";
    }

    public static bool music = true;
    public static int CurrLevel = 1;
    public static int CurrEP = 1;
    public static int HintCount;
    public static bool GameIsFromFensaNex = false;
    public static bool isAmazonBuild = false;
    public const string PLAYSTOR_RATEUS = "https://store.example/apps/details?id=com.example.neighbour";

    /// <summary>
    /// One briefing per mission; mission 1 reads index 0.
    /// </summary>
    public static string[] descriptions =
    {
        "Mission 1: Sneak into the garden, find the key and open the gate.",
        "Mission 2: The guard walks the porch. Slip past him and reach the back door.",
        "Mission 3: Find the key in the garage and get into the house.",
        "Mission 4: A dog guards the yard. Throw a toy to lure it away.",
        "Mission 5: You have a stun gun. Stun the guard and take his key.",
        "Mission 6: The cameras are watching. Stay out of their sight.",
        "Mission 7: Cut the rope and escape through the window.",
        "Mission 8: Change your dress and blend in with the guests.",
        "Mission 9: Switch off the closet alarm before the time runs out.",
        "Mission 10: Take a selfie in the master bedroom without being seen.",
        "Mission 11: Get the entrance card and open the lab.",
        "Mission 12: Find the crowbar and break into the cellar.",
        "Mission 13: Collect the last key and leave the neighbour's house for good.",
    };

    public static void Likeus()
    {
        Application.OpenURL("https://facebook.example/neighbourgame");
    }

    public static void GotoTwitter()
    {
        Application.OpenURL("https://twitter.example/neighbourgame");
    }

    /// <summary>
    /// Hands the image, with its text and subject, to the device's share sheet.
    /// </summary>
    public static void ShareImage(string text, string subject, Texture2D image)
    {
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intent = new AndroidJavaObject("android.content.Intent");
        intent.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intent.Call<AndroidJavaObject>("setType", "image/png");
        if (image != null)
        {
            string path = System.IO.Path.Combine(Application.persistentDataPath, image.name + ".png");
            System.IO.File.WriteAllBytes(path, image.EncodeToPNG());
            AndroidJavaObject uri = new AndroidJavaClass("android.net.Uri").CallStatic<AndroidJavaObject>("parse", "file://" + path);
            intent.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uri);
        }
        intent.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), text);
        intent.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
        AndroidJavaObject activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        activity.Call("startActivity", intentClass.CallStatic<AndroidJavaObject>("createChooser", intent, subject));
    }
}
