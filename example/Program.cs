// The start: plays Unity's part. Builds the scenes, loads the first, runs frames of 1/30 s and reads
// commands from standard input, one a line, until it ends. Saved progress lives in progress.prefs.
using System;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        PlayerPrefs.Use(args.Length > 0 ? args[0] : "progress.prefs");
        Scenes.Register();
        Host.Start();
        Host.Run(1);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            Commands.Run(line);
        }
    }
}
