/*
 * Walks scripted paths from the start of map 1 to each kind of map object, then uses it, shoots it
 * or stands on it. Each test checks printed spine states, colliders and sounds, plus the saved
 * game's lines and fields. The assertions compare the fields as follows: 8 and 9 against the start
 * x and y, 10 against the map a ladder leads to, 11 and 12 against the spawn point, and 14 against
 * full HP. Holding Vertical at -1 walks down, and about 12 per tile moves the player.
 */
using System.Text.RegularExpressions;
using Xunit;

/// <summary>Issue "Things on the map", on map 1 around the start (9.5, 180.5): chests at (7, 182) and
/// (7, 178), switch 1 at (14, 184) with its gate and switchable spikes, floor spikes at (10, 187), a
/// spawn point at (8, 187), a bed at (8, 189), an auto-door at (20, 180), a pot at (11, 177), a
/// ladder down at (2, 181) and one up at (2, 183), spinning blades at (4, 186), a fire trap facing
/// right at (3, 177).</summary>
public class MapObjectTests
{
    /// <summary>
    /// The second INTERACT in the chest test presses again after the chest is open, to show nothing
    /// is claimed twice.
    /// </summary>
    private const string INTERACT = "wait 5\nbutton KB_Interact\nwait 10\n";
    /// <summary>
    /// Three tiles down, then right until the player is beside switch 1 at (14, 184).
    /// </summary>
    private const string TO_SWITCH = "axis Vertical -1 37\naxis Horizontal 1 48\nwait 5\n";
    /// <summary>
    /// With 12 for about a tile, this leads from (9.5, 180.5) to the spawn point at (8, 187).
    /// </summary>
    private const string TO_SPAWN = "axis Horizontal -1 12\naxis Vertical -1 75\n";

    [Fact]
    public void OpeningAChestClaimsItsTreasureOnce()
    {
        // Follows the route to the chest at (7, 182): two tiles left and one down.
        var run = PlayRun.InGame("axis Horizontal -1 24\naxis Vertical -1 12\n" + INTERACT + "print mapObject_Chest(Clone)\nprint mapInteraction(Clone)\n" + INTERACT);
        Assert.Contains("spine=open", run.Output);
        Assert.Contains("mapInteraction(Clone) inactive", run.Output);
        // The staff (item 176) once, and treasure 1 marked claimed.
        Assert.EndsWith("176ï1ï-1ï-1ï", run.Save(0).Split('\n')[1].TrimEnd('\r'));
        Assert.StartsWith("201ï01", run.Save(0).Split('\n')[3]);
    }

    [Fact]
    public void ASwitchTogglesItsGateAndSpikesByHandOrByAShot()
    {
        // The wait of 30 lets the switch, gate and spike animations finish before the prints.
        const string watch = "wait 30\nprint mapObject_Switch(Clone)\nprint mapObject_Gate(Clone)\nprint mapObject_FloorSpikes(Clone)\n";
        // The gate and spikes are printed before the interaction as well, so the output holds both
        // their closed and their opened states.
        var byHand = PlayRun.InGame(TO_SWITCH + "print mapObject_Gate(Clone)\nprint mapObject_FloorSpikes(Clone)\n" + INTERACT + watch);
        Assert.Contains("mapObject_Gate(Clone) active at (1.98, -22.14, 0.00) scale (1.00, 1.00, 1.00), 1 active; spine=close", byHand.Output);
        // With the switch off the switchable spikes are out, and hurt.
        Assert.Contains("mapObject_FloorSpikes(Clone) active at (2.10, -22.14, 0.00) scale (1.00, 1.00, 1.00), 2 active; spine=comeOut, collider on", byHand.Output);
        Assert.Contains("mapObject_Switch(Clone) active at (1.74, -22.14, 0.00) scale (1.00, 1.00, 1.00), 1 active; spine=open", byHand.Output);
        Assert.Contains("mapObject_Gate(Clone) active at (1.98, -22.14, 0.00) scale (1.00, 1.00, 1.00), 1 active; spine=open", byHand.Output);
        Assert.Contains("spine=goAway", byHand.Output);
        // The same save line reads 94ï0ï0ï when nothing is touched, so its third field going from
        // 0 to 1 records the switch.
        Assert.StartsWith("94ï0ï1ï", byHand.Save(0).Split('\n')[4]);

        // From the same spot, a shot toward switch 1 replaces the interact key and must give the
        // same state.
        var byShot = PlayRun.InGame(TO_SWITCH + "mouse 740 260\nclick 0 10\n" + watch);
        Assert.Contains("mapObject_Gate(Clone) active at (1.98, -22.14, 0.00) scale (1.00, 1.00, 1.00), 1 active; spine=open", byShot.Output);
        Assert.StartsWith("94ï0ï1ï", byShot.Save(0).Split('\n')[4]);
    }

    [Fact]
    public void TrapsTakeTheirShareOfHpAndShootersFaceTheirWay()
    {
        var run = PlayRun.InGame("axis Horizontal 1 10\naxis Vertical -1 86\n");
        // 28 percent, and a little back by regeneration.
        Assert.InRange(run.Number(0, 0, 14), 71f, 80f);

        // The trap shooter is printed before the walk to the spinning blades at (4, 186), while it
        // is still at rest.
        var blades = PlayRun.InGame("print mapObject_TrapArrowShoot(Clone)\naxis Vertical -1 37\naxis Horizontal -1 55\naxis Vertical -1 25\n");
        Assert.InRange(blades.Number(0, 0, 14), 82f, 90f);
        Assert.Contains("mapObject_TrapArrowShoot(Clone) active at (0.42, -21.30, 0.00) scale (1.00, 1.00, 1.00), 1 active; spine=right", blades.Output);
    }

    [Fact]
    public void AnAutoDoorOpensForAnEntityClosesAfterAndStopsShotsOnlyWhenClosed()
    {
        // Clicking at (640, 700) shoots up, as in the combat tests. The first shot goes out while
        // the door is still closed, so it is stopped. The second goes out after walking up to the
        // door, which has opened for the player. Walking on up and waiting lets the door close
        // again.
        var run = PlayRun.InGame("axis Vertical -1 37\naxis Horizontal 1 134\nwait 20\nmouse 640 700\nclick 0 2\nwait 20\nprint projectile(Clone)\nwait 90\n"
            + "axis Vertical 1 33\nprint mapObject_Door(Clone)\nclick 0 2\nwait 30\nprint projectile(Clone)\naxis Vertical 1 40\nwait 30\nprint mapObject_Door(Clone)");
        MatchCollection door = Regex.Matches(run.Output, @"mapObject_Door\(Clone\) [^\n]*spine=([a-z]+)");
        Assert.Equal("open", door[0].Groups[1].Value);
        Assert.Equal("close", door[1].Groups[1].Value);
        MatchCollection shot = Regex.Matches(run.Output, @"projectile\(Clone\) (active|inactive)");
        Assert.Equal("inactive", shot[0].Groups[1].Value);
        Assert.Equal("active", shot[1].Groups[1].Value);
    }

    [Fact]
    public void APotBreaksUnderShotsAndDropsItsLoot()
    {
        // Shoots toward the pot at (11, 177) for 200, enough to break it.
        var run = PlayRun.InGame("mouse 840 660\nclick 0 200\nprint mapObject_PotL(Clone)\nprint mapItem(Clone)");
        Assert.Contains("mapObject_PotL(Clone) active at (1.38, -21.30, 0.00) scale (1.00, 1.00, 1.00), 1 active; spine=delete", run.Output);
        Assert.Contains("mapItem(Clone) active", run.Output);
    }

    [Fact]
    public void LaddersLeadToTheNextAndPreviousMapAtTheSameTile()
    {
        // Goes to the ladder down at (2, 181). Field 10 becomes 2, one past map 1, and y stays on
        // the same tile.
        var down = PlayRun.InGame("axis Vertical -1 12\naxis Horizontal -1 86\n" + INTERACT + "wait 300");
        Assert.Equal("2", down.Field(0, 0, 10));
        Assert.Equal("181.5", down.Field(0, 0, 9));
        Assert.Matches("plays Audio/Music/TQ-Dungeon[^\n]*\n(.|\n)*\\[audio\\] AudioMusic plays", down.Output);

        var up = PlayRun.InGame("axis Vertical -1 37\naxis Horizontal -1 86\n" + INTERACT + "wait 300");
        Assert.Equal("0", up.Field(0, 0, 10));
        // Compared as text, so the float's exact digits 183.50002 must match.
        Assert.Equal("183.50002", up.Field(0, 0, 9));
    }

    [Fact]
    public void TheSpawnPointIsWhereTheNextDeathBringsThePlayerBack()
    {
        // Set the spawn point, then give up through the options (force kill) and wait for the respawn.
        var run = PlayRun.InGame(TO_SPAWN + INTERACT + "button Joypad_0_Start\nwait 5\naxis Joypad_0_DPadX -1\nwait 3\nbutton Joypad_0_Cross\nwait 5\nbutton Joypad_0_Cross\nwait 600");
        Assert.Equal("8.5", run.Field(0, 0, 11));
        Assert.Equal("187.5", run.Field(0, 0, 12));
        // The respawn puts the player at the tile centre of the spawn point just set, not at the
        // start.
        Assert.Equal("8.5", run.Field(0, 0, 8));
        Assert.Equal("187.5", run.Field(0, 0, 9));
    }

    [Fact]
    public void SleepingInTheBedHealsToFull()
    {
        // Hurt on the floor spikes, then to the bed beside them.
        var run = PlayRun.InGame("axis Horizontal 1 10\naxis Vertical -1 86\nwait 30\naxis Horizontal -1 24\naxis Vertical -1 10\nwait 5\nprint hp\nbutton KB_Interact\nwait 120\nprint hp");
        Assert.Contains("plays once Audio/SFX/sleep", run.Output);
        // Captures the HP bar's x scale, which is 1.00 at full HP.
        MatchCollection bar = Regex.Matches(run.Output, @"\] frame [0-9]+ hp active at [^;]* scale \(([0-9.]+),");
        Assert.True(float.Parse(bar[0].Groups[1].Value) < 0.8f);
        Assert.Equal("1.00", bar[1].Groups[1].Value);
    }

    [Fact]
    public void DiscoveredPointsOfInterestLoadSaveAndShowOnTheFullMap()
    {
        var run = new PlayRun().Run(PlayRun.NEWGAME);
        run.SetSaveLine(5, "39ï0100" + run.Save(0).Split('\n')[5].Substring(7));
        run.Run(PlayRun.NEWGAME + "button KB_Map\nwait 5\nprint cursorTemplate\nbutton Joypad_0_Circle\nwait 5\n" + PlayRun.QUICKSAVE);
        Assert.Contains("cursorTemplate active", run.Output);
        Assert.StartsWith("39ï0100", run.Save(0).Split('\n')[5]);
    }

    [Fact]
    public void InteractingWithNothingInReachDoesNothing()
    {
        var run = PlayRun.InGame(INTERACT);
        Assert.DoesNotContain("Exception", run.Output);
        Assert.Equal("9.5", run.Field(0, 0, 8));
        // The position and the switch's field stay as they were at the start.
        Assert.StartsWith("94ï0ï0ï", run.Save(0).Split('\n')[4]);
    }
}
