using System.Text.RegularExpressions;
using Xunit;

/// <summary>Issue "Moving through the world". A new game stands at (9.5, 180.5) on map 1: a wall from
/// (12, 178) to (12, 182), water at (7..10, 176), a pit at (5, 180), lava at (9, 184).</summary>
public class WorldTests
{
    private static float printedX(string output, string name)
    {
        Match m = Regex.Match(output, Regex.Escape(name) + @" active at \((-?[0-9.]+),");
        return float.Parse(m.Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture);
    }

    [Fact]
    public void WalkingMovesThePlayerAndTheCameraAndTheMinimapFollow()
    {
        var run = PlayRun.InGame("print rawImageMap\naxis Horizontal 1 20\nwait 40\nprint entityPlayer(Clone)\nprint Main Camera\nprint rawImageMap\nprint sprite");
        float x = run.Number(0, 0, 8);
        // About five tiles a second: 20 frames are a third of a second.
        Assert.InRange(x, 10.5f, 11.5f);
        Assert.Equal(180.5f, run.Number(0, 0, 9));
        Assert.Equal(printedX(run.Output, "entityPlayer(Clone)"), printedX(run.Output, "Main Camera"), 2);
        // The player's sprite faces right: its scale is turned round.
        Assert.Matches(@"\] frame [0-9]+ sprite active at [^\n]*scale \(-1\.00,", run.Output);
        MatchCollection uv = Regex.Matches(run.Output, @"rawImageMap active .* uv=\(([0-9.]+),");
        Assert.True(float.Parse(uv[1].Groups[1].Value) > float.Parse(uv[0].Groups[1].Value));
    }

    [Fact]
    public void WallsAndWaterStopOneAxisAndThePlayerSlidesAlong()
    {
        var right = PlayRun.InGame("axis Horizontal 1 600\naxis Horizontal 1 Vertical 1 20");
        Assert.DoesNotContain("Exception", right.Output);
        Assert.InRange(right.Number(0, 0, 8), 11.4f, 11.7f);
        Assert.True(right.Number(0, 0, 9) < 179.5f);

        var up = PlayRun.InGame("axis Vertical 1 120");
        Assert.InRange(up.Number(0, 0, 9), 177f, 177.6f);
    }

    [Fact]
    public void EnteringTheMapBakesLineOfSightAndDarkensTheDungeon()
    {
        var run = PlayRun.InGame("print mapLOSShadow(Clone)");
        Assert.Contains("[light] darkness 0.48", run.Output);
        int shadows = int.Parse(Regex.Match(run.Output, @"mapLOSShadow\(Clone\) active .*, ([0-9]+) active").Groups[1].Value);
        Assert.True(shadows > 0);
    }

    [Fact]
    public void TheMapKeyOpensTheFullMapWithThePlayersCursorAndBackClosesIt()
    {
        var run = PlayRun.InGame("button Joypad_0_Triangle\nwait 10\nprint Window_Fullmap\nprint cursorMe\nbutton Joypad_0_Circle\nwait 10\nprint Window_Fullmap\nbutton KB_Map\nwait 10\nprint Window_Fullmap");
        MatchCollection states = Regex.Matches(run.Output, @"Window_Fullmap (active|inactive)");
        Assert.Equal(new[] { "active", "inactive", "active" }, new[] { states[0].Groups[1].Value, states[1].Groups[1].Value, states[2].Groups[1].Value });
        Assert.Contains("cursorMe active", run.Output);
    }

    [Fact]
    public void APitStartsAFallAndLavaBurns()
    {
        var pit = PlayRun.InGame("axis Horizontal -1 200");
        // The fall holds the player on the pit; without it the walk would end at the wall at x 1.
        Assert.InRange(pit.Number(0, 0, 8), 5f, 6f);
        Assert.Equal(100f, pit.Number(0, 0, 14));

        var lava = PlayRun.InGame("axis Vertical -1 45\nwait 60");
        Assert.InRange(lava.Number(0, 0, 9), 184f, 185f);
        Assert.True(lava.Number(0, 0, 14) < 100f);
        // Each tick is felt: its hurt sound has a positive volume.
        Assert.Matches(@"hurtplayer[0-9]+ volume 0\.[1-9]", lava.Output);
    }
}
