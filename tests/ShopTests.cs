using System.Text.RegularExpressions;
using Xunit;

/// <summary>Issue "The shop": shop 0 on the table at (15, 177) sells potions (50 coins), apples (6)
/// and meat; a new game has 40 coins, 5 potions and 5 apples.</summary>
public class ShopTests
{
    private const string TO_SHOP = "axis Vertical -1 37\naxis Horizontal 1 60\naxis Vertical 1 70\nwait 5\nbutton KB_Interact\nwait 10\n";
    private const string CLICK = "click\nwait 4\n";
    private const string CLOSE = "button KB_Inventory\nwait 5\n";

    [Fact]
    public void InteractingAtTheTableOpensTheShopWithItsPricesAndCloseClosesIt()
    {
        var run = PlayRun.InGame(TO_SHOP + "print Window_Shop\nprint textPrice\nprint textPrice#1\npoint buttonClose#1\n" + CLICK + "print Window_Shop");
        MatchCollection shop = Regex.Matches(run.Output, "Window_Shop (active|inactive)");
        Assert.Equal("active", shop[0].Groups[1].Value);
        Assert.Equal("inactive", shop[1].Groups[1].Value);
        Assert.Contains("text=\"50\"", run.Output);
        Assert.Contains("text=\"6\"", run.Output);
    }

    [Fact]
    public void BuyingTakesThePriceTimesTheQuantityWithinWhatTheCoinsAllow()
    {
        // One, then +10 (held to the 6 that 40 coins buy), +1 (still 6), -1: five apples for 30 coins.
        var run = PlayRun.InGame(TO_SHOP + "point buttonBuy#1\n" + CLICK + "print Window_ShopConfirm\npoint modPlus10\n" + CLICK + "point modPlus1\n" + CLICK + "point modMinus1\n" + CLICK + "point buttonSubmit\n" + CLICK + CLOSE);
        Assert.Contains("Window_ShopConfirm active", run.Output);
        Assert.StartsWith("4ï3ï10ï", run.Inventory());
        Assert.Contains("10ï10ï", run.Inventory());
    }

    [Fact]
    public void SellingPaysTheSellShareOfThePrice()
    {
        // A potion (50) dragged onto the shop sells for 12 percent: 6 coins.
        var run = PlayRun.InGame(TO_SHOP + "point buttonInventorySlot(Clone)#0\nmousedown\nwait 2\npoint shopSlot2\nwait 2\nmouseup\nwait 5\npoint buttonSubmit\n" + CLICK + CLOSE);
        Assert.StartsWith("4ï3ï46ï", run.Inventory());
        Assert.Contains("4ï4ï", run.Inventory());
    }

    [Fact]
    public void BuyingWithTooFewCoinsBuysNothing()
    {
        // A potion (50) with 40 coins; an apple; then the meat (40) with the 34 left, raised to zero.
        var run = PlayRun.InGame(TO_SHOP + "point buttonBuy#0\n" + CLICK + "point buttonSubmit\n" + CLICK + "point buttonBuy#1\n" + CLICK + "point buttonSubmit\n" + CLICK
            + "point buttonBuy#2\n" + CLICK + "point modPlus1\n" + CLICK + "point buttonSubmit\n" + CLICK + CLOSE);
        Assert.StartsWith("4ï3ï34ï", run.Inventory());
        Assert.Contains("4ï5ï", run.Inventory());
        Assert.DoesNotContain("12ï", run.Inventory());
    }
}
