using System.IO;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>Issue "Options window and the config file". The options open on Save; the joypad walks
/// Save, screen shake, inverted aim, movement speed, the sound slider (floating sticks are hidden off
/// touch), Submit; left of Save is the death-spawn button, left of Submit the exit button.</summary>
public class OptionsTests
{
    private const string OPEN = "button Joypad_0_Start\nwait 5\n";
    private const string DOWN = "axis Joypad_0_DPadY 1\nwait 3\n";
    private const string UP = "axis Joypad_0_DPadY -1\nwait 3\n";
    private const string LEFT = "axis Joypad_0_DPadX -1\nwait 3\n";
    private const string PRESS = "button Joypad_0_Cross\nwait 5\n";
    private const string WALK_LEFT = "axis Horizontal -1 40\n";

    private static string[] windowStates(PlayRun run, string window)
    {
        MatchCollection m = Regex.Matches(run.Output, window + " (active|inactive)");
        var states = new string[m.Count];
        for (int i = 0; i < m.Count; i++) states[i] = m[i].Groups[1].Value;
        return states;
    }

    [Fact]
    public void TheOptionsBlockPlayAndBackOrSubmitCloseThem()
    {
        var run = PlayRun.InGame(OPEN + "print Window_Options\naxis Horizontal 1 20\nbutton Joypad_0_Circle\nwait 5\nprint Window_Options\n" + OPEN + UP + PRESS + "print Window_Options");
        Assert.Equal(new[] { "active", "inactive", "inactive" }, windowStates(run, "Window_Options"));
        Assert.Equal(9.5f, run.Number(0, 0, 8));
    }

    [Fact]
    public void ChangedSettingsAreWrittenOnSubmitAndInForceNextRun()
    {
        var run = PlayRun.InGame(OPEN + DOWN + PRESS + DOWN + PRESS + DOWN + PRESS + DOWN + PRESS + DOWN + PRESS);
        Assert.Contains("cGameSettings.CAMERA_SHAKE_ENABLED=False", run.Output);
        // Shake off, inverted aim on, floating sticks as they were, music 1, sound stepped past 1 to 0, movement 0.8.
        Assert.StartsWith("\uFEFFv5ï0ï1ï1ï1ï0ï0.8ï", File.ReadAllText(Path.Combine(run.SaveFolder, "config.txt")));

        run.Run(PlayRun.NEWGAME + WALK_LEFT + PlayRun.QUICKSAVE);
        // At full speed the same walk ends at 6.28.
        Assert.InRange(run.Number(0, 0, 8), 6.8f, 7.0f);
    }

    [Fact]
    public void WithAMouseTheMusicSliderDragsAndTheTogglesClick()
    {
        var run = PlayRun.InGame("button KB_Escape\nwait 5\nprint switch#3\npoint buttonSlider_Music\nmousedown\nwait 2\nmouse 500 200\nwait 3\nmouseup\nwait 3\nprint AudioMusic\nprint switch#3\npoint buttonToggle_ScreenShake\nclick\nwait 3\npoint buttonSubmit\nclick\nwait 5");
        // Dragged to its left end, the music is silent at once and its knob goes from the right end to the left; shake is off; both are written.
        Assert.Contains("volume=0.00 playing", run.Output);
        Assert.Matches(@"switch#3 active at \(668\.80,(.|\n)*switch#3 active at \(611\.20,", run.Output);
        Assert.StartsWith("\uFEFFv5ï0ï0ï1ï0ï1ï", File.ReadAllText(Path.Combine(run.SaveFolder, "config.txt")));
    }

    [Fact]
    public void OnAPhoneTheFloatingSticksAndTheBatterySaverToggle()
    {
        string tap(string name) { return "touch 0 @" + name + " 2\nrelease 0\nwait 5\n"; }
        var run = new PlayRun().Run(PlayRun.TAP_NEWGAME + tap("buttonSettings") + tap("buttonToggle_FloatingThumbsticks") + tap("buttonToggle_BatterySaver") + "print switch#4\n" + tap("buttonSubmit"), "--platform", "Android");
        // Inverted aim is on by default on a phone; floating sticks now off, the battery saver on, its knob on the right as the other toggles show on.
        Assert.Contains("switch#4 active at (668.80,", run.Output);
        Assert.StartsWith("\uFEFFv5ï1ï1ï0ï1ï1ï1ï1ï", File.ReadAllText(Path.Combine(run.SaveFolder, "config.txt")));
    }

    [Fact]
    public void TheSaveButtonSavesTheConfigAndTheGame()
    {
        var run = new PlayRun().Run(PlayRun.NEWGAME + OPEN + DOWN + PRESS + UP + PRESS + "print Window_SaveAnimation\n");
        Assert.StartsWith("\uFEFFv5ï0ï", File.ReadAllText(Path.Combine(run.SaveFolder, "config.txt")));
        Assert.Single(Directory.GetFiles(Path.Combine(run.SaveFolder, "SaveData"), "game_0_DEL_*"));
        Assert.Contains("Window_SaveAnimation active", run.Output);
    }

    [Fact]
    public void ForceKillAsksAndYesKillsThePlayer()
    {
        var no = PlayRun.InGame(OPEN + LEFT + PRESS + "print Window_Message\n" + LEFT + PRESS);
        Assert.Contains("Window_Message active", no.Output);
        Assert.DoesNotContain("TQ-Death", no.Output);
        Assert.Equal(100f, no.Number(0, 0, 14));

        // Yes by the mouse; a hotbar key while dead uses nothing, and the music comes back after the respawn.
        var yes = new PlayRun().Run(PlayRun.NEWGAME + OPEN + LEFT + PRESS + "point buttonSubmit\nclick\nwait 5\nprint entityPlayer(Clone)\nkey Alpha2\nwait 600\nprint AudioMusic\n");
        Assert.Contains("plays Audio/Music/TQ-Death_Short", yes.Output);
        Assert.Contains("animator=entity_Death", yes.Output);
        Assert.Contains("4ï5ï", yes.Inventory());
        Assert.Matches("AudioMusic active [^\n]*audio=Audio/Music/TQ-Dungeon", yes.Output);
    }

    [Fact]
    public void TheExitButtonAsksAndYesQuits()
    {
        var run = new PlayRun().Run(PlayRun.NEWGAME + OPEN + UP + LEFT + PRESS + PRESS + "wait 100\n");
        Assert.Contains("(quit)", run.Output);
        Assert.Equal(0, run.ExitCode);
    }

    [Fact]
    public void AConfigOfAnUnknownVersionLeavesTheDefaults()
    {
        var run = PlayRun.WithConfig("v9ï1ï0ï0ï1ï1ï0.8ï0ï1ï");
        run.Run(PlayRun.NEWGAME + WALK_LEFT + PlayRun.QUICKSAVE);
        Assert.InRange(run.Number(0, 0, 8), 6.2f, 6.4f);
    }
}
