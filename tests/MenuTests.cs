/*
 * Tests the Menu and Splash scenes. Each action writes output lines such as "sound: click", which
 * the tests count. The tests cover sound and music toggles and their saved keys, the panels,
 * rating and quitting, the Continue loading bar, saved keys cleared by Continue or New Game, and
 * the logo, title, clouds and sparkle animations.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// Counts output lines of the form "sound: &lt;clip&gt;".
    /// </summary>
    static int Sounds(string clip) => Engine.Output.Count(l => l == "sound: " + clip);
    static string Sprite(string name) => Get<Image>(name).sprite.name;

    [Fact]
    public void SoundButtonTurnsTheClicksOffAndOn()
    {
        Load("Menu");
        Press("btnSetting");
        Assert.Equal("soundOn", Sprite("btnSound"));
        Engine.Run(1.1f);
        // The press that turns sound off still clicks, so the count becomes 2: one for btnSetting,
        // one for btnSound.
        Press("btnSound");
        Assert.Equal("soundOff", Sprite("btnSound"));
        // Reading with default 1 shows the key was written as 0, not left missing.
        Assert.Equal(0, PlayerPrefs.GetInt("KEY_SOUND", 1));
        Assert.Equal(2, Sounds("click"));
        Engine.Run(1.1f);
        // With sound off, neither close, open nor the press that turns sound back on clicks. The
        // next close does, making 3.
        Press("btnCloseSetting");
        Press("btnSetting");
        Press("btnSound");
        Assert.Equal("soundOn", Sprite("btnSound"));
        Assert.Equal(2, Sounds("click"));
        Press("btnCloseSetting");
        Assert.Equal(3, Sounds("click"));
    }

    [Fact]
    public void MusicButtonStopsAndRestartsTheMusic()
    {
        Load("Menu");
        AudioSource music = Get<AudioSource>("Music");
        Assert.True(music.isPlaying);
        Press("btnSetting");
        Assert.Equal("musicOn", Sprite("btnMusic"));
        Press("btnMusic");
        Assert.Equal("musicOff", Sprite("btnMusic"));
        Assert.False(music.isPlaying);
        Press("btnMusic");
        Assert.Equal("musicOn", Sprite("btnMusic"));
        Assert.True(music.isPlaying);
        // Music is started once at load and once on the restart.
        Assert.Equal(2, Sounds("music"));
    }

    [Fact]
    public void SettingsSavedOffAreShownAndKeptAtSceneStart()
    {
        PlayerPrefs.SetInt("KEY_SOUND", 0);
        PlayerPrefs.SetInt("KEY_MUSIC", 0);
        Load("Menu");
        Press("btnSetting");
        Assert.Equal("soundOff", Sprite("btnSound"));
        Assert.Equal("musicOff", Sprite("btnMusic"));
        Assert.False(Get<AudioSource>("Music").isPlaying);
        // Saved-off settings are applied at scene start, so even the settings press writes no
        // click.
        Assert.Equal(0, Sounds("click") + Sounds("music"));
    }

    [Fact]
    public void PanelsOpenAndCloseRateOpensTheStoreAndYesQuits()
    {
        Load("Menu");
        foreach (var (open, panel, close) in new[] { ("btnPlay", "pnPlay", "btnClosePlay"), ("btnSetting", "pnSetting", "btnCloseSetting"), ("btnExit", "pnExit", "btnNo") })
        {
            Assert.False(Shown(panel));
            Press(open);
            Assert.True(Shown(panel));
            Press(close);
            Assert.False(Shown(panel));
        }
        Press("btnRate");
        // Rating writes a store link, and quitting leaves the scene unchanged.
        Assert.Contains(Engine.Output, l => l.StartsWith("open url: market://details?id="));
        Assert.False(Engine.quitting);
        Press("btnExit");
        Press("btnYes");
        Assert.True(Engine.quitting);
        Assert.True(Wrote("quit"));
        Assert.Equal("Menu", Engine.scene);
    }

    [Fact]
    public void ContinueFillsTheBarAndLoadsMap1InAboutFourSeconds()
    {
        PlayerPrefs.SetInt("CHECKHD", 1);
        Load("Menu");
        Press("btnPlay");
        Press("btnContinue");
        Assert.False(Shown("pnPlay"));
        Assert.True(Shown("loading"));
        Engine.Run(2);
        // At 2 s the bar is about half full. Map 1 loads between 3.8 and 4.2 s.
        Assert.InRange(Get<Image>("loadingBar").fillAmount, 0.45f, 0.55f);
        Assert.InRange(int.Parse(Text("percent")), 45, 55);
        Engine.Run(1.8f);
        Assert.Equal("Menu", Engine.scene);
        Engine.Run(0.4f);
        Assert.Equal("Map1", Engine.scene);
    }

    [Fact]
    public void ContinueClearsSavedMilkAndBagsOnlyWhileTheGuidedDayIsNotDone()
    {
        foreach (int checkhd in new[] { 0, 1 })
        {
            PlayerPrefs.SetInt("CHECKHD", checkhd);
            PlayerPrefs.SetInt("SOTUI", 2);
            PlayerPrefs.SetInt("KEY_SOSUAACTIVE", 3);
            Load("Menu");
            Press("btnPlay");
            Press("btnContinue");
            // The default -1 shows a deleted key. With CHECKHD 0 both keys are removed, with 1
            // both are kept.
            Assert.Equal(checkhd == 0 ? -1 : 2, PlayerPrefs.GetInt("SOTUI", -1));
            Assert.Equal(checkhd == 0 ? -1 : 3, PlayerPrefs.GetInt("KEY_SOSUAACTIVE", -1));
        }
    }

    [Fact]
    public void NewGameResetsProgressAndStartsTheGuidedDay()
    {
        foreach (var (key, value) in new[] { ("CHECKHD", 1), ("KEY_DAY", 4), ("KEY_SOCUUACTIVE", 3), ("SOTUI", 2), ("KEY_SOSUAACTIVE", 2), ("SOSUA", 5) })
            PlayerPrefs.SetInt(key, value);
        Load("Menu");
        Press("btnPlay");
        Press("btnNewGame");
        Assert.Equal("Map1", Engine.scene);
        // CHECKHD is written as 0, not removed, and the day restarts at 1.
        Assert.Equal(0, PlayerPrefs.GetInt("CHECKHD", -1));
        Assert.Equal(1, PlayerPrefs.GetInt("KEY_DAY"));
        Assert.All(new[] { "KEY_SOCUUACTIVE", "SOTUI", "KEY_SOSUAACTIVE", "SOSUA" }, k => Assert.Equal(-1, PlayerPrefs.GetInt(k, -1)));
        Engine.Run(1);
        // The new guided day shows hd0, no stored bag, only sheep 1 and only the water tappable.
        Assert.True(Shown("hd0"));
        Assert.Equal(0, ActiveChildren("nendatduoi"));
        Assert.False(Shown("cuu2"));
        Assert.False(Engine.Tap("cuu1"));
        Assert.False(Engine.Tap("thucan"));
        Assert.True(Engine.Tap("chaunuoc"));
    }

    [Fact]
    public void LogoShakesEveryTwoSecondsAndBleatsOnlyIfSoundWasOnAtStart()
    {
        Load("Menu");
        Transform logo = Obj("logo").transform;
        Vector3 one = new Vector3(1, 1, 1);
        // At 1.5 s the logo is still at rest. The shake shows across the next 36 frames after 2.1
        // s, and it is back at rest by 2.9 s. The loop checks two such cycles.
        Engine.Run(1.5f);
        for (int shake = 0; shake < 2; shake++)
        {
            Assert.True(logo.localScale == one);
            Engine.Run(0.6f);
            bool moved = false;
            for (int i = 0; i < 36; i++, Engine.Frame()) moved |= logo.localScale != one;
            Assert.True(moved);
            Engine.Run(0.8f);
        }
        Assert.True(logo.localScale == one);
        Press("logo");
        Assert.Equal(1, Sounds("sheep"));

        // KEY_SOUND is changed only before the reload, so this checks that the logo reads it at
        // scene start.
        PlayerPrefs.SetInt("KEY_SOUND", 0);
        Load("Menu");
        Press("logo");
        Assert.Equal(1, Sounds("sheep"));
    }

    [Fact]
    public void TitleTypesItselfCloudsScrollAndTheSplashSparkleTurns()
    {
        Load("Menu");
        Material clouds = Get<Renderer>("clouds").materials[0];
        // The title gains a letter about every 0.3 s and is complete by 2 s.
        Assert.Equal("S", Text("title"));
        Engine.Run(0.3f);
        Assert.Equal("Sh", Text("title"));
        float offset = clouds.offsets["_MainTex"].x;
        Engine.Run(1.7f);
        Assert.Equal("Sheep farm", Text("title"));
        // The cloud texture offset moves about 1 unit per second.
        Assert.InRange(clouds.offsets["_MainTex"].x - offset, 1.6f, 1.8f);

        Load("Splash");
        Transform sparkle = Obj("sparkle").transform;
        Engine.Run(0.5f);
        float angle = sparkle.eulerAngles.z;
        Engine.Run(0.5f);
        // The sparkle turns about 30 degrees per second.
        Assert.InRange(sparkle.eulerAngles.z - angle, 14, 16);
    }
}
