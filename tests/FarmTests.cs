using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class FarmTests : GameTest
{
    [Fact]
    public void TappingSheepOneWhereTheFarmerStandsServesItAndKeepsTapsWorking()
    {
        Day2();
        Tap("chaunuoc");
        Tap("cuu1");
        Engine.Run(8);
        Assert.True(Player.transform.position == Pos(4));
        Tap("cuu1", 2);
        Assert.False(Player.isPhucvuCuu);
        Assert.True(ItemManager.canClick);
        Tap("chaunuoc");
        Assert.False(Player.transform.position == Pos(4));
    }

    [Fact]
    public void EachArrivalAtTheWellSavesTheTubsHoldingWool()
    {
        Day2(("SOTUI", 1), ("SOTUILONG", 1));
        Tap("nendatduoi");
        Press("btnMap2");
        Engine.Run(2);
        Tap("giengnuoc2");
        Tap("datphoi1");
        Assert.Equal(1, PlayerPrefs.GetInt("THUNGCANHBE"));
        for (int i = 0; i < 2; i++)
        {
            Press("btnMap1");
            Engine.Run(2);
            Press("btnMap2");
            Engine.Run(2);
            Tap("giengnuoc2");
        }
        Assert.Equal(1, PlayerPrefs.GetInt("THUNGCANHBE"));
    }

    [Fact]
    public void AWoolBagStoredAgainIsThereAfterTheNextLoad()
    {
        Day2(("SOTUI", 1), ("SOTUILONG", 1));
        Assert.Equal(1, ActiveChildren("nendatduoi"));
        Tap("nendatduoi");
        Assert.Equal("tuilong", Player.KEY_ITEM_FOLLOW_CHARACTER);
        Assert.Equal(0, ActiveChildren("nendatduoi"));
        Tap("chaunuoc");
        Assert.Equal(1, ActiveChildren("nendatduoi"));
        Load("Map1");
        Assert.Equal(1, ActiveChildren("nendatduoi"));
    }
}
