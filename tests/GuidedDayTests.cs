/*
 * Plays the guided first day (CHECKHD unset) step by step from the Steps table. After each step it
 * checks that only the expected item has an active, enabled collider and that exactly the expected
 * hint hd0..hd16 shows. The second test checks that the next day reloads Map 1 as day two with the
 * saved results kept.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GuidedDayTests : GameTest
{
    // Each step: what is tapped or pressed, the time it takes, then the one item left tappable ("" none,
    // null not checked: after the milking every item is opened) and the hint shown (-1 none).
    static readonly (string act, float wait, string unlocked, int hint)[] Steps =
    {
        ("chaunuoc", 5, "", 6), ("cuu1", 13, "thucan", 1), ("thucan", 5, "", 6), ("cuu1", 13, "co", 2),
        ("co", 5, "", 6), ("cuu1", 13, "binhsuaCuu", 3), ("binhsuaCuu", 5, "", 6), ("cuu1", 13, "binhsuarong", 4),
        ("binhsuarong", 5, "", 6), ("cuu1", 13, null, 5), ("chaukeo", 5, "", 6), ("cuu1", 13, "baorong1", 7),
        ("baorong1", 5, "nendatduoi", 8), ("nendatduoi", 5, "", 9), ("btnMap2", 1, "giengnuoc2", 10),
        ("giengnuoc2", 5, "datphoi1", 11), ("datphoi1", 5, "giengnuoc2", 10), ("giengnuoc2", 10, "giengnuoc2", 10),
        ("giengnuoc2", 8, "thungdatphoi1", 12), ("thungdatphoi1", 5, "datphoi2", 13), ("datphoi2", 39, "datphoi2", 13),
        ("datphoi2", 5, "thunggoTHDry", 14), ("thunggoTHDry", 5, "", 15), ("btnMap3", 1, "thodet", 16), ("thodet", 6, "thodet", -1),
    };

    /// <summary>
    /// Loads Map 1 itself, so a caller's earlier load is replaced.
    /// </summary>
    static void GuidedDay()
    {
        Load("Map1");
        Engine.Run(1);
        foreach (var step in Steps)
        {
            // Names starting with "btn" are pressed. Others are tapped with no walk time, so
            // step.wait alone sets the delay.
            if (step.act.StartsWith("btn")) Press(step.act);
            else Tap(step.act, 0);
            Engine.Run(step.wait);
            // Example: after ("cuu1", 13, "thucan", 1), only thucan may be tappable and only hd1
            // shown.
            string[] tappable = Player.listItems.Where(i => i.activeInHierarchy && i.GetComponent<BoxCollider2D>().enabled).Select(i => i.name).ToArray();
            if (step.unlocked != null) Assert.Equal(step.unlocked == "" ? new string[0] : new[] { step.unlocked }, tappable);
            Assert.Equal(step.hint < 0 ? new int[0] : new[] { step.hint }, Enumerable.Range(0, 17).Where(i => Shown("hd" + i)));
        }
    }

    [Fact]
    public void TheGuidedDayRunsStepByStepToTheWinPanel()
    {
        // Before the steps, only the water is open and travel is locked.
        Load("Map1");
        Engine.Run(1);
        Assert.True(Shown("hd0"));
        Assert.False(Engine.Tap("thucan"));
        Assert.False(Engine.Tap("cuu1"));
        Assert.False(Get<Button>("btnMap2").enabled);
        GuidedDay();
        Assert.True(Shown("pnOk"));
        Assert.True(new[] { "okStar0", "okStar1", "okStar2" }.All(Shown));
        Assert.True(new[] { "star0", "star1", "star2" }.All(Shown));
        Assert.Equal(1, PlayerPrefs.GetInt("KEY_SOLENACTIVE"));
        // Winning the guided day saves CHECKHD as 0.
        Assert.Equal(0, PlayerPrefs.GetInt("CHECKHD"));
        Assert.True(Wrote("sound: won"));
    }

    [Fact]
    public void NextDayAfterTheGuidedDayReloadsMapOneOnDayTwo()
    {
        GuidedDay();
        Press("btnNextDay");
        Engine.Run(1);
        // One Map 1 load comes from GuidedDay and one from btnNextDay.
        Assert.Equal(2, Engine.Output.Count(l => l == "scene: Map1"));
        Assert.Equal(2, PlayerPrefs.GetInt("KEY_DAY"));
        Assert.Equal(1, PlayerPrefs.GetInt("CHECKHD"));
        Assert.Equal("2", Text("txtDay"));
        Assert.Equal(new[] { true, true, true, false, false, false }, Enumerable.Range(1, 6).Select(i => Shown("cuu" + i)));
        // The milk from the guided day stays on the table, and day two has 3 sheep.
        Assert.Equal(1, ActiveChildren("ban"));
        Assert.True(new[] { "bao0", "bao1", "bao2" }.All(Shown));
        Assert.Equal(1, PlayerPrefs.GetInt("KEY_SOLENACTIVE"));
        Assert.True(Get<Button>("btnMap2").enabled);
        Assert.False(Shown("hd0"));
    }
}
