using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The farmer's jobs on Map 1: fetching, serving the sheep, milk and wool bags.</summary>
public class JobTests : GameTest
{
    static string Hand(int i) => Obj("hand" + i).GetComponent<SpriteRenderer>().sprite?.name;
    static bool Asks(int sheep) => Obj("mission" + sheep).activeSelf;

    static void Carries(string key, string sprite)
    {
        Assert.Equal(key, Player.KEY_ITEM_FOLLOW_CHARACTER);
        Assert.Equal(sprite, Hand(0));
        Assert.Equal(sprite, Hand(1));
    }

    /// <summary>Takes the item to the sheep and waits until what follows the serving is done (8 s and more).</summary>
    static void Serve(string item, int sheep)
    {
        Tap(item);
        Tap("cuu" + sheep);
        Engine.Run(8);
    }

    [Fact]
    public void TheFarmerFetchesEachItemAndCarriesIt()
    {
        Day2();
        foreach (var (item, key, pos) in new[] { ("chaunuoc", "nuoc", 2), ("thucan", "thucan", 0), ("co", "co", 0),
            ("binhsuaCuu", "binhsua", 0), ("binhsuarong", "binhrong", 0), ("chaukeo", "keo", 0) })
        {
            Tap(item);
            Carries(key, key);
            Assert.Equal(Pos(pos), Player.transform.position);
        }
    }

    [Fact]
    public void EachSheepTakesWhatItAsksForOnlyAndThenAsksForTheNextItem()
    {
        Day2(("KEY_SOCUUACTIVE", 6));
        Tap("thucan");
        Tap("cuu2");
        Assert.True(Asks(2));
        Assert.Equal("req0", Request(2));
        Carries("thucan", "thucan");

        Tap("chaunuoc");
        string[] next = { "req5", "req1", "req5", "req1", "req1", "req1" };
        // The water is not used up. Sheep 1 and 3 ask again 8 s after being served, the others 10 s
        // after: so the request is still hidden 7 s after the tap and back 15 s after it.
        for (int n = 1; n <= 6; n++)
        {
            Tap("cuu" + n);
            Assert.False(Asks(n));
            Assert.Equal("nuoc", Obj("cuu" + n).transform.GetChild(1).GetComponent<SpriteRenderer>().sprite.name);
            for (int other = n + 1; other <= 6; other++) Assert.True(Asks(other));
            Engine.Run(2);
            Assert.False(Asks(n));
            Engine.Run(8);
            Assert.True(Asks(n));
            Assert.Equal(next[n - 1], Request(n));
        }
    }

    [Fact]
    public void TapsWhileTheFarmerWalksAreRefused()
    {
        // Taps on an item and on a sheep, each while the farmer is on his way to the water.
        Day2();
        Tap("chaunuoc", 0.5f);
        Tap("thucan", 0.5f);
        Tap("cuu2");
        Carries("nuoc", "nuoc");
        Assert.Equal(Pos(2), Player.transform.position);
        Assert.True(Asks(2));

        // The same while he is on his way to take a stored wool bag: he is not sent off to the water.
        Day2(("SOTUI", 1));
        Tap("nendatduoi", 0.5f);
        Tap("chaunuoc");
        Assert.Equal(Pos(4), Player.transform.position);
    }

    [Fact]
    public void MilkIsStoredOnTheTableOrWhenASheepIsTapped()
    {
        Day2(("KEY_SOCUUACTIVE", 4));
        Tap("chaunuoc");
        Tap("cuu2");
        Tap("cuu4");
        Engine.Run(10);
        Assert.Equal("req1", Request(4));
        Serve("binhsuarong", 4);
        Carries("binhsua", "sua");
        // From sheep 4 the walk to the table takes 1 s; the milk is put down on arrival.
        Tap("ban", 0.5f);
        Carries("binhsua", "sua");
        Engine.Run(1);
        Carries("batrong", "tayrong");
        Assert.Equal(1, ActiveChildren("ban"));
        Assert.Equal(1, PlayerPrefs.GetInt("KEY_SOSUAACTIVE"));

        Serve("binhsuarong", 2);
        Carries("binhsua", "sua");
        // Setting off for a sheep first puts the carried milk on the table.
        Tap("cuu1");
        Assert.Equal("tayrong", Hand(0));
        Assert.Equal(2, ActiveChildren("ban"));
        Assert.Equal(2, PlayerPrefs.GetInt("KEY_SOSUAACTIVE"));
    }

    [Fact]
    public void ASackTakesTheShornWoolAndTheBagCanBeTakenBack()
    {
        Day2(("KEY_SOBAOACTIVE", 3));
        Tap("baorong1");
        Assert.Equal(2, PlayerPrefs.GetInt("KEY_SOBAOACTIVE"));
        Assert.False(Shown("bao0"));
        Assert.True(Shown("bao2"));
        Assert.Equal(1, ActiveChildren("nendatduoi"));

        Serve("chaunuoc", 3);
        Serve("thucan", 3);
        Serve("binhsuarong", 3);
        Assert.Equal("req4", Request(3));
        Serve("chaukeo", 3);
        Assert.Equal(1, PlayerPrefs.GetInt("KEY_SOSUAACTIVE")); // the milk, put away on fetching the candy
        Carries("chaulong", "chaulong");

        Tap("nendatduoi");
        Carries("batrong", "tayrong");
        Assert.Equal("tuilong", Obj("bag0").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(1, PlayerPrefs.GetInt("SOTUI"));

        Tap("nendatduoi");
        Carries("tuilong", "tuilong");
        Assert.Equal(0, ActiveChildren("nendatduoi"));
        Assert.Equal(0, PlayerPrefs.GetInt("SOTUI"));
    }

    [Fact]
    public void ShornWoolTakenToMapTwoIsFiledAsABagAndLeavesTheHands()
    {
        Day2();
        foreach (string item in new[] { "chaunuoc", "thucan", "binhsuarong", "chaukeo" }) Serve(item, 3);
        Carries("chaulong", "chaulong");
        Press("btnMap2");
        Carries("", "tayrong");
        Assert.Equal(1, ActiveChildren("nendatduoi"));
        Assert.Equal(1, PlayerPrefs.GetInt("SOTUI"));
    }
}
