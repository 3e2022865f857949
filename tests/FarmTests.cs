/*
 * Tests for the farm on Map 1 and its trips to Maps 2 and 3. Each test seeds PlayerPrefs, usually
 * through Day2, and loads the scene. It then taps items, presses buttons and advances engine time
 * with the GameTest helpers. Finally it checks scene objects and saved keys: restored counts, the
 * three wool stars, camera and farmer moves, request timers, and wool tubs and bags kept across
 * loads.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class FarmTests : GameTest
{
    /// <summary>
    /// Takes the second Image in GetComponentsInChildren order under the sheep's request object and
    /// reads its fillAmount as that request's timer progress.
    /// </summary>
    static float RequestFill(int sheep) => Obj("mission" + sheep).GetComponentsInChildren<Image>()[1].fillAmount;

    [Fact]
    public void MapOneStartRestoresTheSavedFarm()
    {
        // Each saved value can be seen after the load: 4 sheep, 2 milks, 2 sacks, 2 stored bags,
        // and 1 for the first tub.
        foreach (var (key, value) in new[] { ("CHECKHD", 1), ("KEY_DAY", 5), ("SOTIEN", 42), ("KEY_SOCUUACTIVE", 4),
            ("KEY_SOSUAACTIVE", 2), ("KEY_SOBAOACTIVE", 2), ("SOTUI", 2), ("THUNGCANHBE", 1) })
            PlayerPrefs.SetInt(key, value);
        Load("Map1");
        Assert.Equal("5", Text("txtDay"));
        Assert.Equal("42", Text("txtMoney"));
        // KEY_SOCUUACTIVE 4 shows sheep 1 to 4 and hides 5 and 6.
        Assert.Equal(new[] { true, true, true, true, false, false }, Enumerable.Range(1, 6).Select(i => Shown("cuu" + i)));
        Assert.Equal(new[] { true, true, true, true, false, false }, Enumerable.Range(1, 6).Select(i => Shown("mission" + i)));
        Assert.Equal("req0", Request(1));
        // ActiveChildren counts every active descendant transform, so 2 here matches
        // KEY_SOSUAACTIVE 2.
        Assert.Equal(2, ActiveChildren("ban"));
        Assert.Equal(new[] { true, true, false }, new[] { "bao0", "bao1", "bao2" }.Select(Shown));
        Assert.Equal(2, ActiveChildren("nendatduoi"));
        // THUNGCANHBE 1 gives the first tub the wool sprite, and the second stays empty.
        Assert.Equal("item_23", Get<SpriteRenderer>("tub0").sprite.name);
        Assert.Equal("thungrong", Get<SpriteRenderer>("tub1").sprite.name);
        Assert.Equal(1.6f, Camera.main.aspect);
        Assert.True(Get<Text>("txtHello").enabled);
        // The greeting text is turned off within half a second.
        Engine.Run(0.5f);
        Assert.False(Get<Text>("txtHello").enabled);
    }

    [Fact]
    public void TheWoolRoundWashesDriesWeavesAndLightsAStarAtEachStage()
    {
        // One stored wool bag is enough for a full round.
        Day2(("SOTUI", 1));
        Tap("nendatduoi");
        Press("btnMap2");
        Engine.Run(1);
        Assert.True(Shown("star0"));
        Tap("giengnuoc2");
        Tap("datphoi1");
        Assert.Equal("item_23", Get<SpriteRenderer>("tub0").sprite.name);
        // Ten more seconds at the well turn the tub clean; eight more mark the wool "washok".
        Tap("giengnuoc2", 10);
        Assert.Equal("thungsach", Get<SpriteRenderer>("tub0").sprite.name);
        Tap("giengnuoc2", 8);
        Assert.Equal("washok", Player.KEY_WOOL);
        Tap("thungdatphoi1");
        // Drying totals 39 s, as in WoolRound. After 20 s the bar is partly filled, and star1
        // waits for the collection at 39 s.
        Tap("datphoi2", 20);
        float half = Obj("timeDry").GetComponentsInChildren<Image>()[1].fillAmount;
        Assert.InRange(half, 0.4f, 0.8f);
        Assert.False(Shown("star1"));
        Engine.Run(19);
        Tap("datphoi2");
        Assert.True(Shown("star1"));
        Assert.False(Shown("star2"));
        Tap("thunggoTHDry");
        Press("btnMap3");
        Engine.Run(1);
        // Weaving lights the last star, opens the win panel and saves KEY_SOLENACTIVE as 1.
        Tap("thodet", 6);
        Assert.True(Shown("star2"));
        Assert.True(Shown("pnOk"));
        Assert.Equal(1, PlayerPrefs.GetInt("KEY_SOLENACTIVE"));
    }

    [Fact]
    public void TravelMovesTheCameraAndTheFarmerAndWaitsForEverySheepsRequest()
    {
        Day2();
        Press("btnMap2");
        // The camera jumps on the press, and the farmer arrives at pos10 within 1.1 s.
        Assert.Equal(new Vector3(33.8f, -53.4f, -10), Camera.main.transform.position);
        Engine.Run(1.1f);
        Assert.True(Player.transform.position == Pos(10));
        // The button for the map the farmer is on is disabled.
        Assert.False(Get<Button>("btnMap2").enabled);
        Press("btnMap3");
        Assert.Equal(new Vector3(-59.4f, -53.3f, -10), Camera.main.transform.position);
        Engine.Run(1.1f);
        Assert.True(Player.transform.position == Pos(18));
        Press("btnMap1");
        Assert.Equal(new Vector3(0, 0.5f, -10), Camera.main.transform.position);
        Engine.Run(1.1f);
        Assert.True(Player.transform.position == Pos(0));
        // Serving sheep 2 hides its request. While it is hidden, pressing btnMap2 leaves the
        // camera on Map 1. After 10 s the request is back and travel works.
        Tap("chaunuoc");
        Tap("cuu2");
        Assert.False(Shown("mission2"));
        Press("btnMap2");
        Assert.Equal(new Vector3(0, 0.5f, -10), Camera.main.transform.position);
        Engine.Run(10);
        Press("btnMap2");
        Assert.Equal(new Vector3(33.8f, -53.4f, -10), Camera.main.transform.position);
    }

    [Fact]
    public void RequestTimersFillInMapOneOnlyAndStopWhilePaused()
    {
        Day2();
        // Ten seconds in Map 1 fill between 0.1 and 0.2 of the bar.
        Engine.Run(10);
        float filled = RequestFill(1);
        Assert.InRange(filled, 0.1f, 0.2f);
        Press("btnMap2");
        Engine.Run(10);
        Assert.Equal(filled, RequestFill(1));
        // The fill stays frozen in Map 2, even after a pause and resume there.
        Assert.False(Get<Image>("icon").enabled);
        Press("btnPause");
        Press("btnResume");
        Engine.Run(10);
        Assert.Equal(filled, RequestFill(1));
        Press("btnMap1");
        Engine.Run(10);
        // Back in Map 1 the fill grows again, and pausing freezes it once more.
        Assert.True(RequestFill(1) > filled + 0.1f);
        filled = RequestFill(1);
        Press("btnPause");
        Engine.Run(10);
        Assert.Equal(filled, RequestFill(1));
    }

    [Fact]
    public void TappingSheepOneWhereTheFarmerStandsServesItAndKeepsTapsWorking()
    {
        Day2();
        Tap("chaunuoc");
        // After serving sheep 1 the farmer stands at pos4. Tapping sheep 1 again must end the
        // serving and leave taps enabled, so the next tap sends him away.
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
        // SOTUILONG 1 sets up the wool tub whose count THUNGCANHBE must keep.
        Day2(("SOTUI", 1), ("SOTUILONG", 1));
        Tap("nendatduoi");
        Press("btnMap2");
        Engine.Run(2);
        Tap("giengnuoc2");
        Tap("datphoi1");
        Assert.Equal(1, PlayerPrefs.GetInt("THUNGCANHBE"));
        // Two more arrivals at the well still save 1, not a growing count.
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
        // Taking the bag empties the store. Tapping the water puts the bag back, and the reload
        // shows it was saved.
        Assert.Equal("tuilong", Player.KEY_ITEM_FOLLOW_CHARACTER);
        Assert.Equal(0, ActiveChildren("nendatduoi"));
        Tap("chaunuoc");
        Assert.Equal(1, ActiveChildren("nendatduoi"));
        Load("Map1");
        Assert.Equal(1, ActiveChildren("nendatduoi"));
    }
}
