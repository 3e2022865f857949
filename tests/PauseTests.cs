/*
 * Tests the pause panel, the pause menu buttons and the level timer. Pausing sets Time.timeScale
 * to 0 and freezes movement, and resuming restores 1. New, Reset and Menu clear different saved
 * keys. Running out the timer shows the loss panel, and its button returns to the menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class PauseTests : GameTest
{
    [Fact]
    public void PauseStopsTheGameAndResumeLetsItRunAgain()
    {
        Day2();
        Assert.True(Engine.Tap("chaunuoc"));
        Engine.Run(0.2f);
        Press("btnPause");
        Assert.True(Shown("pnPause"));
        Assert.False(Shown("txtFull"));
        Assert.Equal(0, Time.timeScale);
        // With timeScale 0 the farmer stays put for 3 s. After resume, his interrupted walk still
        // ends with the water in hand.
        Vector3 halted = Player.transform.position;
        Engine.Run(3);
        Assert.Equal(halted, Player.transform.position);
        Press("btnResume");
        Assert.False(Shown("pnPause"));
        Assert.True(Shown("txtFull"));
        Assert.Equal(1, Time.timeScale);
        Engine.Run(5);
        Assert.Equal("nuoc", Player.KEY_ITEM_FOLLOW_CHARACTER);
    }

    [Fact]
    public void ThePauseMenuGoesBackStartsANewGameOrResets()
    {
        Day2(("SOTUI", 2), ("SOSUA", 1), ("KEY_SOCUUACTIVE", 5));
        Press("btnPause");
        // New restores 3 sheep and deletes stored bags and milk, and also resets timeScale.
        Press("btnNew");
        Assert.Equal(1, Time.timeScale);
        Engine.Run(1);
        Assert.Equal(3, PlayerPrefs.GetInt("KEY_SOCUUACTIVE"));
        Assert.Equal(-1, PlayerPrefs.GetInt("SOTUI", -1));
        Assert.Equal(-1, PlayerPrefs.GetInt("SOSUA", -1));
        Assert.False(Shown("cuu4"));
        Assert.Equal(0, ActiveChildren("nendatduoi"));

        Press("btnPause");
        // Reset deletes CHECKHD, so the guided day starts again on day 1.
        Press("btnReset");
        Engine.Run(1);
        Assert.Equal(-1, PlayerPrefs.GetInt("CHECKHD", -1));
        Assert.True(Shown("hd0"));
        Assert.Equal("1", Text("txtDay"));

        Press("btnPause");
        Press("btnMenu");
        Assert.Equal("Menu", Engine.scene);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void WhenTheLevelTimerRunsOutTheGameIsLostAndTheOverButtonErasesAll()
    {
        Day2(("SOTIEN", 50));
        // Still playing at about 1101 s, lost by about 1116 s. The loss sound and the ad line are
        // written once each.
        Engine.Run(1100);
        Assert.False(Shown("pnOver"));
        Engine.Run(15);
        Assert.True(Shown("pnOver"));
        Assert.Single(Engine.Output, l => l == "sound: Thua");
        Assert.Single(Engine.Output, l => l == "ad: a full-screen ad would show here");
        Press("btnOver");
        Assert.Equal("Menu", Engine.scene);
        // After btnOver both keys read back 0.
        Assert.Equal(0, PlayerPrefs.GetInt("SOTIEN"));
        Assert.Equal(0, PlayerPrefs.GetInt("KEY_DAY"));
    }
}
