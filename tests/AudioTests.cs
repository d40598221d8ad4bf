using System.Globalization;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>Issue "Music, sound effects and ambience": the stand-in's AudioSource writes what it plays.</summary>
public class AudioTests
{
    private const string POTION = "axis Vertical -1 45\nwait 30\naxis Vertical 1 20\nkey Alpha2\nwait 5\n";

    private static float volumeOf(string output, string clip)
    {
        Match m = Regex.Match(output, "plays once Audio/SFX/" + clip + " volume ([0-9.]+)");
        return float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
    }

    [Fact]
    public void TheMenuPlaysTheThemeMapsTheirMusicFadedAcrossAChangeScaledByTheSetting()
    {
        var run = PlayRun.InGame("print AudioMusic\naxis Vertical -1 37\naxis Horizontal -1 86\nwait 5\nbutton KB_Interact\nwait 20\nprint AudioMusic\nwait 400\nprint AudioMusic");
        Assert.Contains("AudioMusic plays Audio/Music/TQ-ThemeNew3 volume 1.00 looped", run.Output);
        Assert.Matches("AudioMusic active [^\n]*audio=Audio/Music/TQ-Dungeon[0-9]+ volume=1.00", run.Output);
        // Up the ladder to the overworld map 0: the dungeon music fades before the change and the travel music comes after.
        MatchCollection music = Regex.Matches(run.Output, @"AudioMusic active [^\n]*audio=Audio/Music/(TQ-[A-Za-z]+)[0-9b]* volume=([0-9.]+)");
        Assert.Equal("TQ-Dungeon", music[1].Groups[1].Value);
        Assert.True(float.Parse(music[1].Groups[2].Value, CultureInfo.InvariantCulture) < 1f);
        Assert.Equal("TQ-Travel", music[2].Groups[1].Value);

        var quiet = PlayRun.WithConfig("v5ï1ï0ï0ï0.4ï1ï1ï0ï1ï").Run(PlayRun.NEWGAME + "print AudioMusic\n");
        Assert.Contains("volume=0.40", quiet.Output);
    }

    [Fact]
    public void EffectsPlayAClipOfTheirGroupQuieterFarAwayAndScaledByTheSetting()
    {
        var run = PlayRun.InGame(POTION);
        Assert.Equal(0.64f, volumeOf(run.Output, "consume"), 2);
        var half = PlayRun.WithConfig("v5ï1ï0ï0ï1ï0.5ï1ï0ï1ï").Run(PlayRun.NEWGAME + POTION);
        Assert.Equal(0.32f, volumeOf(half.Output, "consume"), 2);

        // Shots at switch 1 from beside it and from five tiles away: its sound is quieter from afar.
        var near = PlayRun.InGame("axis Vertical -1 37\naxis Horizontal 1 48\nwait 5\nmouse 740 260\nclick 0 10\nwait 60");
        var far = PlayRun.InGame("axis Vertical -1 37\nwait 5\nmouse 1140 260\nclick 0 10\nwait 60");
        Assert.True(volumeOf(far.Output, "switch") < volumeOf(near.Output, "switch"));
        Assert.Matches("plays once Audio/SFX/wGeneric[0-9]+ volume", near.Output);
    }

    [Fact]
    public void AFireIsLouderCloserAndDungeonsHaveTheirSounds()
    {
        // Toward the floor torch at (13, 186).
        var run = PlayRun.InGame("axis Vertical -1 37\nwait 120\naxis Horizontal 1 36\nwait 120\naxis Vertical -1 10\nwait 120");
        MatchCollection fire = Regex.Matches(run.Output, "plays Audio/SFX/fireloop volume ([0-9.]+)");
        Assert.True(float.Parse(fire[fire.Count - 1].Groups[1].Value, CultureInfo.InvariantCulture) > float.Parse(fire[0].Groups[1].Value, CultureInfo.InvariantCulture));

        var dungeon = new PlayRun().Run(PlayRun.NEWGAME + "wait 15000\n");
        Assert.Matches("plays once Audio/SFX/dung[0-9]+ volume", dungeon.Output);
    }

    [Fact]
    public void AGroupWithNoClipsPlaysNothing()
    {
        // The second potion is refused by its cooldown, whose sound group holds no clip.
        var run = PlayRun.InGame(POTION + "key Alpha2\nwait 5");
        Assert.DoesNotContain("Exception", run.Output);
        Assert.Single(Regex.Matches(run.Output, "plays once Audio/SFX/consume"));
    }
}
