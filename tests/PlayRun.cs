using System;
using System.Diagnostics;
using System.IO;

/// <summary>Runs the start program as a user does: its own process and save folder, an input script on standard input.</summary>
public sealed class PlayRun
{
    public string SaveFolder { get; }
    public string Output { get; private set; } = string.Empty;
    public int ExitCode { get; private set; }

    public PlayRun()
    {
        SaveFolder = Path.Combine(Path.GetTempPath(), "play-" + Path.GetRandomFileName());
        Directory.CreateDirectory(SaveFolder);
    }

    private static string playDll()
    {
        var net = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd('/'));
        string config = net.Parent.Name;
        string root = net.Parent.Parent.Parent.Parent.FullName;
        return Path.Combine(root, "play", "bin", config, net.Name, "Play.dll");
    }

    /// <summary>Runs the script and keeps what the game printed.</summary>
    public PlayRun Run(string script, params string[] options)
    {
        var info = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false };
        info.ArgumentList.Add(playDll());
        info.ArgumentList.Add("--save");
        info.ArgumentList.Add(SaveFolder);
        foreach (string o in options) info.ArgumentList.Add(o);
        using (Process p = Process.Start(info))
        {
            var error = p.StandardError.ReadToEndAsync();
            p.StandardInput.Write(script);
            p.StandardInput.Close();
            Output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            ExitCode = p.ExitCode;
            Output += error.Result;
        }
        return this;
    }

    /// <summary>A run whose save folder starts with this config.txt.</summary>
    public static PlayRun WithConfig(string config)
    {
        var run = new PlayRun();
        File.WriteAllText(Path.Combine(run.SaveFolder, "config.txt"), config + "\n");
        return run;
    }

    public string Save(int slot) { string f = Path.Combine(SaveFolder, "SaveData", "game_" + slot + ".txt"); return File.Exists(f) ? File.ReadAllText(f) : null; }

    /// <summary>One field of a save: its line and the field's place on it (line 0: 8 x, 9 y, 10 map, 14 HP, 15 level, 16 EXP).</summary>
    public string Field(int slot, int line, int index) { return Save(slot).TrimStart('\uFEFF').Split('\n')[line].Split('ï')[index]; }
    /// <summary>Replaces one line of slot 0's save.</summary>
    public void SetSaveLine(int line, string text)
    {
        string file = Path.Combine(SaveFolder, "SaveData", "game_0.txt");
        string[] lines = File.ReadAllText(file).Split('\n');
        lines[line] = text;
        File.WriteAllText(file, string.Join("\n", lines));
    }

    /// <summary>The save's inventory line.</summary>
    public string Inventory() { return Save(0).Split('\n')[1]; }
    public float Number(int slot, int line, int index) { return float.Parse(Field(slot, line, index), System.Globalization.CultureInfo.InvariantCulture); }

    /// <summary>From the main menu's first frame: any key, slot 0 by the joypad, then enter the game.</summary>
    public const string NEWGAME = "wait 460\nbutton Joypad_0_Cross\nwait 30\nbutton Joypad_0_Cross\nwait 207\nbutton Joypad_0_Cross\nwait 323\n";
    /// <summary>On a phone: a tap for "press start", then on slot 0 and on "enter game".</summary>
    public const string TAP_NEWGAME = "wait 460\ntouch 0 640 360 2\nrelease 0\nwait 30\ntouch 0 @buttonSlot0 2\nrelease 0\nwait 30\ntouch 0 @enterGame 2\nrelease 0\nwait 500\n";
    public const string QUICKSAVE = "button KB_QuickSave\nwait 5\n";

    /// <summary>A new game, the input, then a quicksave.</summary>
    public static PlayRun InGame(string input) { return new PlayRun().Run(NEWGAME + input + "\n" + QUICKSAVE); }
}
