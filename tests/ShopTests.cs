using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ShopTests : GameTest
{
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
        Assert.Equal(0, ActiveChildren("ban"));
    }

    [Fact]
    public void TheReopenedShopShowsTheWovenWool()
    {
        Day2(("SOTUI", 1), ("SOTUILONG", 1));
        Press("btnShop");
        Assert.Equal("0", Text("txtSoLen"));
        Press("btnClose");
        Tap("nendatduoi");
        WoolRound();
        Assert.Equal(1, PlayerPrefs.GetInt("KEY_SOLENACTIVE"));
        Press("btnShop");
        Assert.Equal("1", Text("txtSoLen"));
    }
}
