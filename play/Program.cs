// The start program: does the engine's part of starting the game. It fills the scene and prefab
// tables, sets the project settings, loads the splash scene and runs frames, reading input
// commands from standard input, one a line, until the input ends or the game quits.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        string saveFolder = Path.Combine(Directory.GetCurrentDirectory(), "save");
        int seed = 0;
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            switch (args[i])
            {
                case "--save": saveFolder = Path.GetFullPath(args[i + 1]); break;
                case "--seed": seed = int.Parse(args[i + 1]); break;
                case "--platform": Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), args[i + 1], true); break;
                default: Console.Error.WriteLine("usage: Play [--save DIR] [--seed N] [--platform NAME] < input"); return 2;
            }
        }
        Directory.CreateDirectory(saveFolder);
        Application.persistentDataPath = saveFolder;
        Application.dataPath = AppContext.BaseDirectory;
        Engine.ResourcesFolder = Path.Combine(AppContext.BaseDirectory, "Resources");
        UnityEngine.Random.InitState(seed);

        Scenes.Register();
        Prefabs.Register();
        Settings.Apply();

        Engine.LoadSceneNow(Scenes.SPLASH);
        var input = new InputScript(Console.In);
        while (!Engine.QuitRequested && input.Next()) { }
        Debug.Log("[play] stopped after frame " + Engine.FrameCount + (Engine.QuitRequested ? " (quit)" : string.Empty));
        return 0;
    }

    /// <summary>Runs frames, stopping early when the game quits.</summary>
    public static void Run(int frames)
    {
        for (int i = 0; i < frames && !Engine.QuitRequested; i++) Engine.Step();
    }
}
