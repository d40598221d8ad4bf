/*
 * Runs scripted joypad and touch sessions, each in a fresh PlayRun, and checks what the run
 * printed, the saved fields and the inventory line it leaves. A script is a newline-separated list
 * of commands (axis, button, hold and lift, touch and release, wait, print, quicksave) played
 * after a new game. The phone tests start with TAP_NEWGAME and pass a platform argument so the
 * game takes its touch paths. The PC joypad tests go through PlayRun.InGame, and two of them first
 * walk over the lava.
 */
using System.Text.RegularExpressions;
using Xunit;

/// <summary>Issue "Joypad and touch play".</summary>
public class JoypadTouchTests
{
    /// <summary>
    /// Holds Vertical at -1 (down) for 45, waits 30, then holds it at +1 for 20: the same burn on
    /// the lava and back off that the item tests use.
    /// </summary>
    private const string LAVA = "axis Vertical -1 45\nwait 30\naxis Vertical 1 20\n";

    [Fact]
    public void TheJoypadWalksShootsOpensWindowsAndUsesTheHotbarWithTheBindButton()
    {
        // In the save, walking down raises y, so the y field (Number 9) dropping below 182 after
        // the lava shows the joypad's MoveY at +1 walked the player up. Circle is pressed twice:
        // the first press opens the equipment window for the print, and the second closes it. R1
        // is held through the d-pad press so that the d-pad picks a hotbar slot.
        var run = PlayRun.InGame(LAVA + "axis Joypad_0_MoveY 1 20\naxis Joypad_0_CombatY 1 3\nprint projectile(Clone)\nbutton Joypad_0_Circle\nwait 3\nprint Window_Equipment\nbutton Joypad_0_Circle\nwait 3\n"
            + "hold Joypad_0_R1\nwait 2\naxis Joypad_0_DPadX 1\nwait 3\nlift Joypad_0_R1\nwait 3");
        // Lava sent the player back up to 182.58; the stick walked it up again.
        Assert.True(run.Number(0, 0, 9) < 182f);
        Assert.Contains("projectile(Clone) active", run.Output);
        Assert.Contains("Window_Equipment active", run.Output);
        // R1 with the d-pad's right used hotbar slot 1: a potion.
        Assert.Contains("4ï4ï", run.Inventory());
    }

    [Fact]
    public void InTheInventoryTheDpadMovesTheCursorCrossUsesSquareDragsAndCircleCloses()
    {
        // Circle opens the inventory, and the cursor is printed before and after two presses right
        // on the d-pad. Square is held across a single d-pad step down, and R1 is held across
        // Triangle for the binding.
        var run = PlayRun.InGame(LAVA + "button Joypad_0_Circle\nwait 5\nprint joypadCursor(Clone)\naxis Joypad_0_DPadX 1\nwait 5\naxis Joypad_0_DPadX 1\nwait 5\nprint joypadCursor(Clone)\nbutton Joypad_0_Cross\nwait 5\n"
            + "hold Joypad_0_Square\nwait 3\naxis Joypad_0_DPadY 1\nwait 5\nlift Joypad_0_Square\nwait 5\nhold Joypad_0_R1\nwait 2\nbutton Joypad_0_Triangle\nwait 3\nlift Joypad_0_R1\nwait 3\nbutton Joypad_0_Circle\nwait 5\nprint Window_Inventory");
        // Captures only the cursor's x coordinate; the two prints must differ after the two steps
        // right.
        MatchCollection cursor = Regex.Matches(run.Output, @"joypadCursor\(Clone\) active at \((-?[0-9.]+),");
        Assert.NotEqual(cursor[0].Groups[1].Value, cursor[1].Groups[1].Value);
        // Cross used one special potion (item 9) from slot 2; Square dragged the rest down a row, to slot 7; R1 and Triangle bound them to hotbar slot 4.
        Assert.Contains("9ï2ï-1ï7ï", run.Inventory());
        Assert.Contains("10ïd10ïd4ïnni2ï", run.Save(0).Split('\n')[2]);
        Assert.Contains("Window_Inventory inactive", run.Output);
    }

    [Fact]
    public void InTheShopTheJoypadGoesLeftFromTheInventoryAndBuys()
    {
        // At the shop table, Cross opens it; left leaves the inventory for the shop's first buy button, down to the apples; Cross, Cross.
        var run = PlayRun.InGame("axis Vertical -1 37\naxis Horizontal 1 60\naxis Vertical 1 70\nwait 5\nbutton Joypad_0_Cross\nwait 10\naxis Joypad_0_DPadX -1\nwait 5\naxis Joypad_0_DPadY 1\nwait 5\nbutton Joypad_0_Cross\nwait 5\nbutton Joypad_0_Cross\nwait 5\nbutton Joypad_0_Circle\nwait 5");
        // One apple is bought: the first stack, the coins, goes from 40 to 34, and the apples go
        // from 5 to 6.
        Assert.StartsWith("4ï3ï34ï", run.Inventory());
        Assert.Contains("10ï6ï", run.Inventory());
    }

    [Fact]
    public void OnAPhoneFingersWalkAimAndTapAndDragInWindows()
    {
        // Finger 0 goes down at (300, 360) and slides 60 pixels right to walk, and finger 1 goes
        // down at (1000, 360) and slides 100 pixels to aim. Inside the inventory, a drag from slot
        // #0 to slot #8 moves the small potions.
        var run = new PlayRun().Run(PlayRun.TAP_NEWGAME + "touch 0 300 360 2\ntouch 0 360 360 10\nrelease 0\nwait 5\ntouch 1 1000 360 2\ntouch 1 1000 460 3\nprint projectile(Clone)\nrelease 1\nwait 5\n"
            + "touch 0 @buttonInventory 2\nrelease 0\nwait 5\nprint Window_Inventory\ntouch 0 @buttonInventorySlot(Clone)#0 3\ntouch 0 @buttonInventorySlot(Clone)#8 3\nrelease 0\nwait 5\ntouch 0 @buttonInventory 2\nrelease 0\nwait 5\n" + PlayRun.QUICKSAVE, "--platform", "Android");
        // The start x is 9.5, so any value above 9.9 means finger 0's slide walked the player
        // right.
        Assert.True(run.Number(0, 0, 8) > 9.9f);
        Assert.Contains("projectile(Clone) active", run.Output);
        Assert.Contains("Window_Inventory active", run.Output);
        // Gives the same inventory line as the mouse drag from slot #0 to slot #8 in the item
        // tests.
        Assert.Contains("4ï5ï-1ï9ï", run.Inventory());
    }

    [Fact]
    public void PhonesShowTheBatterySaverAndIPhonesHideTheExitButton()
    {
        // A tap is a touch held for 2 and then released.
        const string settings = "touch 0 @buttonSettings 2\nrelease 0\nwait 5\nprint buttonToggle_BatterySaver\n";
        var android = new PlayRun().Run(PlayRun.TAP_NEWGAME + settings, "--platform", "Android");
        Assert.Contains("buttonToggle_BatterySaver active", android.Output);
        // The PC run opens the options with Escape instead of a tap.
        var pc = PlayRun.InGame("button KB_Escape\nwait 5\nprint buttonToggle_BatterySaver\nprint exitGame");
        Assert.Contains("buttonToggle_BatterySaver inactive", pc.Output);

        // This run has no TAP_NEWGAME: it waits 460 and taps the screen centre once before
        // printing the exit button.
        var iphone = new PlayRun().Run("wait 460\ntouch 0 640 360 2\nrelease 0\nwait 30\nprint exitGame\n", "--platform", "IPhonePlayer");
        Assert.Contains("exitGame inactive", iphone.Output);
    }

    [Fact]
    public void AThirdFingerIsIgnored()
    {
        // Finger 2 goes down third and also moves, while finger 0 holds its slide for 20 instead
        // of 10.
        var run = new PlayRun().Run(PlayRun.TAP_NEWGAME + "touch 0 300 360 2\ntouch 1 1000 360 2\ntouch 2 640 600 2\ntouch 0 360 360 20\ntouch 2 700 600 20\nrelease 0\nrelease 1\nrelease 2\nwait 5\n" + PlayRun.QUICKSAVE, "--platform", "Android");
        Assert.DoesNotContain("Exception", run.Output);
        // The walk still happened: x passes 10.5, further than the 10-frame slide's bound of 9.9.
        Assert.True(run.Number(0, 0, 8) > 10.5f);
    }
}
