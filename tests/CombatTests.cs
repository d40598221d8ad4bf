using System.Globalization;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>Issue "Combat". A rat (a chasing melee enemy) waits out of sight down-right of the start;
/// three tiles down and twelve right it notices the player and comes for it.</summary>
public class CombatTests
{
    private const string TO_RAT = "axis Vertical -1 37\naxis Horizontal 1 150\n";

    /// <summary>The staff from the chest two tiles left and one down, equipped by a right click; then round the chest to the rat's row.</summary>
    private const string WITH_STAFF = "axis Horizontal -1 24\naxis Vertical -1 12\nwait 10\nbutton KB_Interact\nwait 10\nbutton KB_Inventory\nwait 5\npoint buttonInventorySlot(Clone)#3\nclick 1\nwait 5\nbutton KB_Inventory\nwait 5\naxis Horizontal 1 25\naxis Vertical -1 25\naxis Horizontal 1 150\n";

    /// <summary>The left button held while the pointer follows the rat on screen.</summary>
    private static string shootRat(int frames, string toRat = TO_RAT)
    {
        var s = new System.Text.StringBuilder(toRat + "mousedown\n");
        for (int i = 0; i < frames / 5; i++) s.Append("aim entity(Clone)\nwait 5\n");
        return s.Append("mouseup\n").ToString();
    }

    private static float[] projectileY(PlayRun run)
    {
        MatchCollection m = Regex.Matches(run.Output, @"projectile\(Clone\) active at \(-?[0-9.]+, (-?[0-9.]+),");
        var y = new float[m.Count];
        for (int i = 0; i < m.Count; i++) y[i] = float.Parse(m[i].Groups[1].Value, CultureInfo.InvariantCulture);
        return y;
    }

    [Fact]
    public void ClickingAwayFromTheCentreShootsThatWayAndInvertedAimTurnsItRound()
    {
        const string shootUp = "mouse 640 700\nclick 0 3\nprint projectile(Clone)\nwait 3\nprint projectile(Clone)\n";
        var run = PlayRun.InGame(shootUp + "wait 120\naxis Joypad_0_CombatX 1 3\nprint projectile(Clone)\nwait 3\nprint projectile(Clone)\n");
        float[] up = projectileY(run);
        Assert.True(up[1] > up[0]);
        // Once the click is let go, the joypad's stick aims: a shot to the right.
        MatchCollection x = Regex.Matches(run.Output, @"projectile\(Clone\) active at \((-?[0-9.]+),");
        Assert.True(float.Parse(x[3].Groups[1].Value, CultureInfo.InvariantCulture) > float.Parse(x[2].Groups[1].Value, CultureInfo.InvariantCulture));

        float[] down = projectileY(PlayRun.WithConfig("v5ï1ï1ï1ï1ï1ï1ï0ï1ï").Run(PlayRun.NEWGAME + shootUp));
        Assert.True(down[1] < down[0]);
    }

    [Fact]
    public void AHitLowersTheEnemysHpWithFloatingTextAndAnHpBar()
    {
        var run = PlayRun.InGame(shootRat(120) + "print mapHPBar(Clone)\nprint mapText(Clone)\nprint mapText(Clone)#1\n");
        Assert.DoesNotContain("mapHPBar(Clone) missing", run.Output);
        Assert.Matches("mapText\\(Clone\\)(#1)? active[^\n]*text=\"-[0-9]+\"", run.Output);
    }

    [Fact]
    public void KillingTheEnemyWithAWeaponGivesExpSkillExpMpAndItsDrops()
    {
        var run = PlayRun.InGame(shootRat(300, WITH_STAFF) + "print entity(Clone)\nprint mp\nprint mapItem(Clone)\nwait 30");
        Assert.Contains("animator=entity_Death", run.Output);
        // Enough EXP for level 1, with some left over; what it dropped fell as map items, picked up beside it.
        Assert.Equal("1", run.Field(0, 0, 15));
        Assert.True(run.Number(0, 0, 16) > 0);
        Assert.DoesNotContain("mapItem(Clone) missing", run.Output);
        // The staff trains the mage skill (the fourth), and each hit adds MP.
        Assert.StartsWith("13ï0ï0ï0ï0ï0ï0ï1ï", run.Save(0).Split('\n')[2]);
        Assert.Matches(@"\] frame [0-9]+ mp active at [^;]*scale \(0\.[0-9]*[1-9]", run.Output);
    }

    [Fact]
    public void TheEnemyComesAndItsHitsHurtThePlayer()
    {
        var watch = new System.Text.StringBuilder(TO_RAT);
        for (int i = 0; i < 12; i++) watch.Append("wait 50\nprint Window_Corners_Blood\n");
        var run = PlayRun.InGame(watch.ToString());
        Assert.Contains("plays once Audio/SFX/hurtplayer", run.Output);
        Assert.Contains("Window_Corners_Blood active", run.Output);
    }

    [Fact]
    public void AKilledPlayerRespawnsAtTheSpawnPointWithFullHpAndTheGameIsSaved()
    {
        var run = PlayRun.InGame(TO_RAT + "wait 1500");
        Assert.Contains("plays Audio/Music/TQ-Death_Short", run.Output);
        Assert.Equal("9.5", run.Field(0, 0, 8));
        Assert.Equal("180.5", run.Field(0, 0, 9));
        Assert.Equal(100f, run.Number(0, 0, 14));
    }

    [Fact]
    public void ClickingWhileTheInventoryIsOpenFiresNothing()
    {
        var run = PlayRun.InGame("button KB_Inventory\nwait 3\nmouse 640 700\nclick 0 30\nprint projectile(Clone)\nbutton KB_Inventory\nwait 3");
        Assert.Contains("projectile(Clone) missing", run.Output);
    }
}
