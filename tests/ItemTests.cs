using System.Text.RegularExpressions;
using Xunit;

/// <summary>Issue "Items". A new game holds coins (item 3) x40, small potions (4) x5, special potions
/// (9) x3 and apples (10) x5 in inventory slots 0 to 3; the hotbar holds apples and potions. The chest
/// two tiles left and one down holds a staff (176), which lands in slot 4.</summary>
public class ItemTests
{
    private const string OPEN = "button KB_Inventory\nwait 5\n";
    private const string CLOSE = "button KB_Inventory\nwait 5\n";
    private const string CHEST = "axis Horizontal -1 24\naxis Vertical -1 12\nwait 10\nbutton KB_Interact\nwait 10\n";
    private const string SLOT1 = "buttonInventorySlot(Clone)#0", SLOT2 = "buttonInventorySlot(Clone)#1", SLOT3 = "buttonInventorySlot(Clone)#2", SLOT4 = "buttonInventorySlot(Clone)#3";

    private static string drag(string from, string to) { return "point " + from + "\nmousedown\nwait 2\n" + to + "\nwait 2\nprint dragAndDrop(Clone)\nmouseup\nwait 3\n"; }
    [Fact]
    public void ADroppedItemWaitsThenIsPickedUpAndExpiresOutOfSight()
    {
        string dropSpecial = OPEN + drag(SLOT2, "mouse 640 500") + CLOSE;
        var stay = PlayRun.InGame(dropSpecial + "wait 200");
        Assert.DoesNotContain("9ï3ï", stay.Inventory());
        // The drag image, kept from the splash, follows the pointer with the item on it.
        Assert.Matches(@"dragAndDrop\(Clone\) active at \(640\.00, 500\.00, [^\n]*image=iPotionSpecialMeter", stay.Output);

        var back = PlayRun.InGame(dropSpecial + "axis Horizontal 1 20\naxis Horizontal -1 20\nwait 10");
        Assert.Contains("9ï3ï", back.Inventory());

        // Three tiles down, left to the wall and down to the bottom, out of sight; then back up towards it.
        const string away = "axis Vertical -1 37\naxis Horizontal -1 400\naxis Vertical -1 400\n", toward = "axis Vertical 1 200\nprint mapItem(Clone)\n";
        var seen = PlayRun.InGame(dropSpecial + away + toward);
        Assert.Contains("mapItem(Clone) active", seen.Output);
        var expired = PlayRun.InGame(dropSpecial + away + "wait 6300\n" + toward);
        Assert.DoesNotContain("mapItem(Clone) active", expired.Output);
    }

    [Fact]
    public void TheInventoryKeyTogglesEquipmentAndInventoryWithSlotsCoinsPagesAndStats()
    {
        var full = PlayRun.InGame(string.Empty);
        // A page of 25 stacks, the first a million coins: one page, and a spare.
        full.SetSaveLine(1, "25ï3ï1000000ï-1ï-1ï" + string.Concat(System.Linq.Enumerable.Repeat("10ï1ï-1ï-1ï", 24)));
        full.Run(PlayRun.NEWGAME + OPEN + "print textPage\nprint textQuantity#15\n");
        Assert.Contains("textPage active at (960.00, 360.00, 0.00) scale (1.00, 1.00, 1.00), 1 active; text=\"1/2\"", full.Output);
        Assert.Contains("text=\">999999\"", full.Output);

        var run = PlayRun.InGame(OPEN + "print Window_Equipment\nprint Window_Inventory\nprint textCurrency\nprint textPage\nprint textStat_Attack\nprint textStat_HP\npoint buttonPageNext\nclick\nwait 2\nprint textPage\n" + CLOSE + "print Window_Inventory");
        Assert.Contains("Window_Equipment active", run.Output);
        Assert.Matches("Window_Inventory active[^\n]*\n", run.Output);
        Assert.Contains("textCurrency active at (960.00, 360.00, 0.00) scale (1.00, 1.00, 1.00), 1 active; text=\"40\"", run.Output);
        Assert.Contains("text=\"1/2\"", run.Output);
        Assert.Contains("text=\"2/2\"", run.Output);
        Assert.Contains("textStat_Attack active at (320.00, 360.00, 0.00) scale (1.00, 1.00, 1.00), 1 active; text=\"0\"", run.Output);
        Assert.Contains("Window_Inventory inactive", run.Output);
    }

    [Fact]
    public void UsingAPotionHealsTakesOneAndItsCooldownBlocksTheNext()
    {
        // Burnt on the lava and off it again, twice: a potion by a right click on its hotbar slot (a second is refused), then an apple by a right click in the inventory.
        const string burn = "axis Vertical -1 45\nwait 30\naxis Vertical 1 20\n";
        var run = PlayRun.InGame(burn + "print hp\npoint slot1\nclick 1\nwait 2\nprint imageCooldown\nclick 1\nwait 2\n" + burn.Replace("45", "20") + OPEN + "point " + SLOT3 + "\nclick 1\nwait 3\n" + CLOSE);
        Assert.Matches(@"hp active at [^;]* scale \(0\.[0-9]+,", run.Output);
        Assert.Contains("imageCooldown active", run.Output);
        Assert.Contains("4ï4ï", run.Inventory());
        Assert.Contains("10ï4ï", run.Inventory());
    }

    [Fact]
    public void EquippingAWeaponRaisesTheStatsAndUnequippingTakesItOut()
    {
        var run = PlayRun.InGame(CHEST + OPEN + drag(SLOT4, "point equipSlot1") + "print textStat_Attack\n" + drag(SLOT4, "point equipSlot0") + "print textStat_Attack\n" + CLOSE + PlayRun.QUICKSAVE + "print textStat_Attack\n" + OPEN + drag("equipSlot0", "point buttonInventorySlot(Clone)#8") + "print textStat_Attack\n" + CLOSE);
        MatchCollection attack = Regex.Matches(run.Output, "textStat_Attack [^\n]*text=\"([0-9]+)\"");
        // Refused in the accessory slot; equipped in the weapon slot; taken back out.
        Assert.Equal(new[] { "0", "30", "0" }, new[] { attack[0].Groups[1].Value, attack[1].Groups[1].Value, attack[3].Groups[1].Value });
    }

    [Fact]
    public void DraggingMovesItemsBindsTheHotbarAndDropsOnTheGround()
    {
        var run = PlayRun.InGame(OPEN + drag(SLOT1, "point buttonInventorySlot(Clone)#8") + drag(SLOT3, "point slot2") + drag(SLOT2, "mouse 640 500") + CLOSE + "print mapItem(Clone)");
        // The potions moved to slot 9; the hotbar's third slot now holds the apples (item 3 of the inventory); the special potions lie on the ground.
        Assert.Contains("4ï5ï-1ï9ï", run.Inventory());
        Assert.Contains("10ïd10ïd4ïi3ï", run.Save(0).Split('\n')[2]);
        Assert.DoesNotContain("9ï3ï", run.Inventory());
        Assert.Contains("mapItem(Clone) active", run.Output);
    }

    [Fact]
    public void ANumberKeyOnAnEmptyHotbarSlotDoesNothing()
    {
        var run = PlayRun.InGame("key Alpha5\nwait 5");
        Assert.DoesNotContain("Exception", run.Output);
        Assert.Equal("4ï3ï40ï-1ï-1ï4ï5ï-1ï-1ï9ï3ï-1ï-1ï10ï5ï-1ï-1ï", run.Inventory().TrimEnd('\r'));
    }
}
