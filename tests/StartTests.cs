using Xunit;

/// <summary>Issue "Start the game": the splash, a new game, and backing out of the slot choice.</summary>
public class StartTests
{
    [Fact]
    public void SplashLoadsEverythingAndAKeyCutsItsHoldShort()
    {
        const string watch = "wait 30\nprint AppState_MainMenu\n";
        var plain = new PlayRun().Run("wait 38\n" + watch);
        Assert.Contains("cCore.loadAllAppResources - STARTING", plain.Output);
        Assert.Contains("Databse map TQ loaded! Total=5", plain.Output);
        Assert.Contains("cCore.loadAllAppResources - COMPLETE", plain.Output);
        Assert.Contains("AppState_MainMenu missing", plain.Output);
        Assert.Equal(0, plain.ExitCode);

        var skipped = new PlayRun().Run("wait 38\nkey Space\n" + watch + "wait 240\n");
        Assert.Contains("frame 69 AppState_MainMenu active", skipped.Output);
        Assert.Contains("cAppState_MainMenu - init_StartAndLoadNowEverythingIsReady()", skipped.Output);
    }

    [Fact]
    public void NewGameStartsOnMapOneWithTheHudAndASave()
    {
        var run = new PlayRun().Run(PlayRun.NEWGAME + "print entityPlayer(Clone)\nprint Main Camera\nprint Window_PlayerStats\nprint Window_Hotbar\nprint Window_Minimap\nprint Window_Thumbpads\n");
        Assert.Contains("cAppState_Game - init_StartAndLoadNowEverythingIsReady()", run.Output);
        // A tile is 0.12 units: (9.5, 180.5) on the map is (1.14, -21.66) in the world.
        Assert.Contains("entityPlayer(Clone) active at (1.14, -21.66, 0.00)", run.Output);
        Assert.Contains("Main Camera active at (1.14, -21.66, -10.00)", run.Output);
        foreach (string window in new[] { "Window_PlayerStats", "Window_Hotbar", "Window_Minimap", "Window_Thumbpads" })
        {
            Assert.Contains(window + " active", run.Output);
        }
        string save = run.Save(0);
        Assert.NotNull(save);
        // Map 1 at (9.5, 180.5), 40 coins.
        Assert.Contains("9.5ï180.5ï1ï", save);
        Assert.Contains("ï40ï", save.Split('\n')[1]);

        // With the mouse: a click for "press start", then on slot 0 and on "enter game".
        var clicked = new PlayRun().Run("wait 460\nclick\nwait 30\npoint buttonSlot0\nclick\nwait 30\npoint enterGame\nclick\nwait 500\nprint entityPlayer(Clone)\n");
        Assert.Contains("entityPlayer(Clone) active at (1.14, -21.66, 0.00)", clicked.Output);
    }

    [Fact]
    public void BackFromTheSlotsReturnsToPressStartAndTheMenuStillWorks()
    {
        // Cross shows the slots, Circle backs out; then Cross shows them again and Cross picks slot 0.
        // Had Circle done nothing, the last Cross would have entered the game.
        var run = new PlayRun().Run("wait 460\nbutton Joypad_0_Cross\nwait 30\nbutton Joypad_0_Circle\nwait 30\nbutton Joypad_0_Cross\nwait 30\nbutton Joypad_0_Cross\nwait 300\n");
        Assert.NotNull(run.Save(0));
        Assert.DoesNotContain("cAppState_Game - init", run.Output);
    }
}
