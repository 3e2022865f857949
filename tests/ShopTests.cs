/*
 * Drives the shop through button presses and taps on a second-day game, then checks saved
 * PlayerPrefs counters, panel visibility, tab sprites and text fields. Each test starts from Day2
 * with key and value pairs, and the shop shows counts that match those keys. The balances give the
 * prices: a sheep sells for 20 and costs 30, milk sells for 10, and a bag costs 15.
 */
using System.Linq;
using TextFx;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ShopTests : GameTest
{
    /// <summary>
    /// Reads the saved balance rather than the on-screen text.
    /// </summary>
    static int Money => PlayerPrefs.GetInt("SOTIEN");

    [Fact]
    public void TheShopStopsTimeSwitchesTabsSellsAndBuys()
    {
        // Three sheep are expected without a sheep key in these pairs.
        Day2(("SOTIEN", 100), ("KEY_SOSUAACTIVE", 1), ("KEY_SOBAOACTIVE", 2), ("KEY_SOLENACTIVE", 1));
        Press("btnShop");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("pnBuy"));
        Assert.False(Shown("pnSell"));
        Assert.Equal(new[] { "3", "1", "1", "2" }, new[] { "txtSoCuu", "txtSoSua", "txtSoLen", "txtSoBao" }.Select(Text));
        Press("btnSell");
        Assert.True(Shown("pnSell"));
        Assert.False(Shown("pnBuy"));
        Assert.Equal("sellOn", Get<Image>("btnSell").sprite.name);
        Assert.Equal("buyOff", Get<Image>("btnBuy").sprite.name);
        Press("sellSheep");
        // 100 plus 20 for the sheep.
        Assert.Equal(120, Money);
        Assert.False(Shown("cuu1"));
        Assert.Equal("2", Text("txtSoCuu"));
        Press("sellMilk");
        Press("sellBag");
        Press("sellWool");
        // 120 plus 40 for three items; milk alone brings 10, so the bag and wool bring 30.
        Assert.Equal(160, Money);
        Assert.Equal("160", Text("txtMoney"));
        // Each sale lowers its key by one: 1 to 0, 2 to 1, 1 to 0.
        Assert.Equal(new[] { 0, 1, 0 }, new[] { "KEY_SOSUAACTIVE", "KEY_SOBAOACTIVE", "KEY_SOLENACTIVE" }.Select(k => PlayerPrefs.GetInt(k)));
        Press("btnBuy");
        Assert.Equal("buyOn", Get<Image>("btnBuy").sprite.name);
        Press("buySheep");
        // 160 minus 30, and cuu1 shows again.
        Assert.Equal(130, Money);
        Assert.True(Shown("cuu1"));
        Assert.True(Shown("mission1"));
        Press("buyBag");
        // With two bags stored, the full warning is still idle.
        Assert.False(Get<TextFxUGUI>("txtBagsFull").AnimationManager.Playing);
        Press("buyBag");
        // 130 minus 2 × 15 leaves 100, and three bags are stored.
        Assert.Equal(100, Money);
        Assert.True(new[] { "bao0", "bao1", "bao2" }.All(Shown));
        Assert.True(Get<TextFxUGUI>("txtBagsFull").AnimationManager.Playing);
        // A fourth bag is refused, so money and count stay the same.
        Press("buyBag");
        Assert.Equal(100, Money);
        Assert.Equal(3, PlayerPrefs.GetInt("KEY_SOBAOACTIVE"));
        Press("btnClose");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("pnShop"));
    }

    [Fact]
    public void NothingIsTradedOnTheFirstDayOrWithoutEnoughMoney()
    {
        // Passing KEY_DAY 1 makes both sales fail, leaving money, wool and sheep as they were.
        Day2(("KEY_DAY", 1), ("SOTIEN", 100), ("KEY_SOLENACTIVE", 1));
        Press("btnShop");
        Press("btnSell");
        Press("sellWool");
        Press("sellSheep");
        Assert.Equal(100, Money);
        Assert.Equal(1, PlayerPrefs.GetInt("KEY_SOLENACTIVE"));
        Assert.True(Shown("cuu1"));

        Day2(("SOTIEN", 30), ("KEY_SOBAOACTIVE", 2));
        Press("btnShop");
        // The first test charged 30 for a sheep, yet a balance of exactly 30 buys nothing here.
        Press("buySheep");
        Assert.Equal(30, Money);
        Assert.False(Shown("cuu4"));
        // The balance is set to 15, the bag price, between presses, and the bag count stays at 2.
        PlayerPrefs.SetInt("SOTIEN", 15);
        Press("buyBag");
        Assert.Equal(2, PlayerPrefs.GetInt("KEY_SOBAOACTIVE"));
    }

    [Fact]
    public void ASheepIsNotSoldWhileARequestIsHidden()
    {
        // After taps on chaunuoc and cuu2, a sheep sale plays txtNotAllowed and changes nothing.
        Day2();
        Tap("chaunuoc");
        Tap("cuu2");
        Press("btnShop");
        Press("btnSell");
        Press("sellSheep");
        Assert.True(Get<TextFxUGUI>("txtNotAllowed").AnimationManager.Playing);
        Assert.Equal(0, Money);
        Assert.True(Shown("cuu1"));
    }

    [Fact]
    public void MilkStoredAfterTheShopFirstOpenedCanBeSold()
    {
        Day2();
        Press("btnShop");
        Press("btnClose");
        Tap("chaunuoc");
        Tap("cuu2");
        Engine.Run(8);
        Tap("binhsuarong");
        Tap("cuu2");
        Engine.Run(8);
        // The milk bottle follows the player before it is set down on ban.
        Assert.Equal("binhsua", Player.KEY_ITEM_FOLLOW_CHARACTER);
        Tap("ban");
        Assert.Equal(1, PlayerPrefs.GetInt("KEY_SOSUAACTIVE"));
        Press("btnShop");
        Assert.Equal("1", Text("txtSoSua"));
        Press("btnSell");
        Press("sellMilk");
        Assert.Equal(0, PlayerPrefs.GetInt("KEY_SOSUAACTIVE"));
        Assert.Equal(10, PlayerPrefs.GetInt("SOTIEN"));
        Assert.Equal("0", Text("txtSoSua"));
        // Selling also clears the stored milk from ban.
        Assert.Equal(0, ActiveChildren("ban"));
    }

    [Fact]
    public void TheReopenedShopShowsTheWovenWool()
    {
        Day2(("SOTUI", 1), ("SOTUILONG", 1));
        Press("btnShop");
        // The shop shows no wool at first, but shows the wool from WoolRound once it is reopened.
        Assert.Equal("0", Text("txtSoLen"));
        Press("btnClose");
        Tap("nendatduoi");
        WoolRound();
        Assert.Equal(1, PlayerPrefs.GetInt("KEY_SOLENACTIVE"));
        Press("btnShop");
        Assert.Equal("1", Text("txtSoLen"));
    }
}
