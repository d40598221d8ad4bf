/*
 * Drives the game through PlayRun scripts to test the main menu's save slots. Each test checks two
 * things: the printed output of a run, and the slot files under SaveData, read back through
 * PlayRun's field helpers. Several tests run the game more than once on one PlayRun, so a later
 * run starts from the save folder the earlier one left. Older saves moved aside are counted by
 * their game_0_DEL_ name. The menu scripts build on MENU and CHOOSE_SLOT0, and both start from the
 * main menu's first frame.
 */
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>Issue "Saves": quicksave, autosave, loading, deleting, exiting and backing out in the main menu.</summary>
public class SaveTests
{
    /// <summary>
    /// The opening of NEWGAME: the wait, then the any-key Cross that brings up the slots.
    /// </summary>
    private const string MENU = "wait 460\nbutton Joypad_0_Cross\nwait 30\n";
    /// <summary>
    /// A second Cross picks slot 0; without NEWGAME's third Cross the game is not entered.
    /// </summary>
    private const string CHOOSE_SLOT0 = MENU + "button Joypad_0_Cross\nwait 30\n";

    /// <summary>
    /// Directory.GetFiles throws if SaveData does not exist, so call this only after a run that
    /// saved.
    /// </summary>
    private static int oldFiles(PlayRun run) { return Directory.GetFiles(Path.Combine(run.SaveFolder, "SaveData"), "game_0_DEL_*").Length; }

    [Fact]
    public void QuicksaveWritesTheGameAndPlaysTheSaveAnimation()
    {
        var run = PlayRun.InGame("axis Horizontal 1 10\nwait 60\n" + PlayRun.QUICKSAVE + "print Window_SaveAnimation");
        // The player starts at x 9.5, so the walk right must move it at least a tenth of a tile.
        Assert.True(run.Number(0, 0, 8) > 9.6f);
        Assert.Equal("1", run.Field(0, 0, 10));
        Assert.Equal(100f, run.Number(0, 0, 14));
        // Inventory: coins, potions and apples; then skills, equipment and hotbar; treasures, switches and points of interest.
        Assert.Equal("4", run.Field(0, 1, 0));
        Assert.Equal("13", run.Field(0, 2, 0));
        Assert.Equal("201", run.Field(0, 3, 0));
        Assert.Equal("94", run.Field(0, 4, 0));
        Assert.Equal("39", run.Field(0, 5, 0));
        Assert.Contains("Window_SaveAnimation active", run.Output);
        Assert.Contains("animator=saveAnimation_Play", run.Output);
        // The new game's file and the first quicksave were each moved aside.
        Assert.Equal(2, oldFiles(run));
    }

    [Fact]
    public void AutosaveSavesWhenItsCountRunsOutAndTimePlayedCounts()
    {
        var run = new PlayRun().Run(PlayRun.NEWGAME + "wait 15000\n");
        // One file moved aside means one autosave replaced the new game's save within the 15000
        // frames.
        Assert.Equal(1, oldFiles(run));
        // About 250 seconds of play: 4 minutes and some seconds.
        Assert.Equal("4", run.Field(0, 0, 4));
    }

    [Fact]
    public void ALaterRunShowsTheSlotAndLoadsTheSavedGame()
    {
        // The chest two tiles left and one down is opened, and the staff from it equipped by a right click.
        var run = PlayRun.InGame("axis Horizontal -1 24\naxis Vertical -1 12\nwait 10\nbutton KB_Interact\nwait 10\nbutton KB_Inventory\nwait 5\npoint buttonInventorySlot(Clone)#3\nclick 1\nwait 5\nbutton KB_Inventory\nwait 5");
        // Read now, because the second run loads this save and then quicksaves over it.
        string[] saved = run.Save(0).Split('\n');
        // Same save folder, so the menu shows slot 0 filled; Cross picks it and a second Cross
        // enters the game.
        run.Run(MENU + "print text_Level\nbutton Joypad_0_Cross\nwait 30\nbutton Joypad_0_Cross\nwait 500\nprint mapObject_Chest(Clone)\nbutton KB_Inventory\nwait 5\nprint textCurrency\nbutton KB_Inventory\nwait 5\n" + PlayRun.QUICKSAVE);
        Assert.Contains("text_Level active", run.Output);
        Assert.Contains("text=\"Lv.0\"", run.Output);
        Assert.Contains("cAppState_Game - init", run.Output);
        Assert.Contains("mapObject_Chest(Clone) active at (0.90, -21.90, 0.00) scale (1.00, 1.00, 1.00), 2 active; spine=open", run.Output);
        // The saved coins show before anything else counts them.
        Assert.Contains("textCurrency active at (960.00, 360.00, 0.00) scale (1.00, 1.00, 1.00), 1 active; text=\"40\"", run.Output);
        // Position, HP, level and EXP; then inventory, skills with equipment and hotbar, treasures, switches and points of interest, as saved.
        string[] loaded = run.Save(0).Split('\n');
        // Range 8..18 takes fields 8 to 17, the end being exclusive.
        Assert.Equal(string.Join("ï", saved[0].Split('ï')[8..18]), string.Join("ï", loaded[0].Split('ï')[8..18]));
        Assert.Equal(saved[1..6], loaded[1..6]);
        Assert.Contains("5ï4ïnnnn", loaded[2]);
    }

    [Fact]
    public void DeletingAsksFirstAndYesMovesTheSaveAside()
    {
        var run = new PlayRun().Run(CHOOSE_SLOT0);
        const string delete = "point deleteSave\nclick\nwait 5\nprint Window_Message\n";
        // Right, then Cross answers no, so the save must still exist.
        run.Run(CHOOSE_SLOT0 + delete + "axis Joypad_0_DPadX 1\nwait 5\nbutton Joypad_0_Cross\nwait 20\nprint Window_Message\n");
        Assert.Contains("Window_Message active", run.Output);
        Assert.NotNull(run.Save(0));

        // buttonSubmit answers yes: the file is moved away and the slot shows no level.
        run.Run(CHOOSE_SLOT0 + delete + "point buttonSubmit\nclick\nwait 20\nprint text_Level\n");
        Assert.Contains("Window_Message active", run.Output);
        Assert.Null(run.Save(0));
        Assert.Contains("text_Level inactive", run.Output);
    }

    [Fact]
    public void ExitAsksAndYesQuits()
    {
        // Two steps down and Cross bring up the exit question.
        const string exit = MENU + "axis Joypad_0_DPadY 1\nwait 5\naxis Joypad_0_DPadY 1\nwait 5\nbutton Joypad_0_Cross\nwait 5\n";
        // Right, then Cross answers no: there is no quit, and the slot window stays up.
        var no = new PlayRun().Run(exit + "axis Joypad_0_DPadX 1\nwait 5\nbutton Joypad_0_Cross\nwait 20\nprint Window_MainMenu_GameSaveSlots\n");
        Assert.DoesNotContain("(quit)", no.Output);
        Assert.Contains("Window_MainMenu_GameSaveSlots active", no.Output);

        var yes = new PlayRun().Run(exit + "point buttonSubmit\nclick\nwait 1000\n");
        Assert.Contains("(quit)", yes.Output);
        // Quitting by yes ends the process with exit code 0.
        Assert.Equal(0, yes.ExitCode);
    }

    [Fact]
    public void BackStepsFromWaitingToChoosingToPressStart()
    {
        var run = new PlayRun().Run(CHOOSE_SLOT0 + "wait 10\nbutton Joypad_0_Circle\nwait 40\nprint enterGame\nprint buttonSlot0\nbutton Joypad_0_Circle\nwait 40\nprint buttonSlot0\n");
        // Captures each printed name with its alpha, in print order.
        MatchCollection alpha = Regex.Matches(run.Output, @"\] frame [0-9]+ (enterGame|buttonSlot0) .*alpha=([0-9.]+)");
        // After the first Circle, enter game is hidden while the slots still show; the second
        // Circle hides the slots too.
        Assert.Equal("enterGame 0.00", alpha[0].Groups[1].Value + " " + alpha[0].Groups[2].Value);
        Assert.Equal("buttonSlot0 1.00", alpha[1].Groups[1].Value + " " + alpha[1].Groups[2].Value);
        Assert.Equal("buttonSlot0 0.00", alpha[2].Groups[1].Value + " " + alpha[2].Groups[2].Value);
    }

    [Fact]
    public void ASlotFileThatIsNoSaveGetsANewGameWhenChosen()
    {
        var run = new PlayRun();
        Directory.CreateDirectory(Path.Combine(run.SaveFolder, "SaveData"));
        // A slot file without the save's ï-separated fields.
        File.WriteAllText(Path.Combine(run.SaveFolder, "SaveData", "game_1.txt"), "hello\n");
        // DPadX right moves the choice from slot 0 to slot 1 before Cross.
        run.Run(MENU + "print text_Level\naxis Joypad_0_DPadX 1\nwait 5\nbutton Joypad_0_Cross\nwait 30\n");
        Assert.Contains("text_Level inactive", run.Output);
        // 9.5 is a new game's x, so slot 1 was started afresh.
        Assert.Equal("9.5", run.Field(1, 0, 8));
    }
}
