using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on a fresh PlayerPrefs file, loads scenes through the host's builders and ends checking that no script exception was written.</summary>
public abstract class GameTest : IDisposable
{
    readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");

    protected GameTest()
    {
        Scenes.RegisterAll();
        PlayerPrefs.UseFile(prefs);
        Engine.Reset();
        Engine.Echo = null;
        Time.timeScale = 1;
    }

    protected static void Load(string scene)
    {
        Engine.LoadScene(scene);
        Engine.Frame();
    }

    /// <summary>Taps and lets the farmer walk there (about 5 s).</summary>
    protected static void Tap(string name, float walk = 5)
    {
        Assert.True(Engine.Tap(name), "tap " + name);
        Engine.Run(walk);
    }

    protected static void Press(string name)
    {
        Assert.True(Engine.Press(name), "press " + name);
        Engine.Frame();
    }

    /// <summary>Map1 on a later day (the guided day done) with three sheep, after the walk-in.</summary>
    protected static void Day2(params (string key, int value)[] saved)
    {
        PlayerPrefs.SetInt("CHECKHD", 1);
        PlayerPrefs.SetInt("KEY_DAY", 2);
        PlayerPrefs.SetInt("KEY_SOCUUACTIVE", 3);
        foreach (var (key, value) in saved) PlayerPrefs.SetInt(key, value);
        Load("Map1");
        Engine.Run(1);
    }

    /// <summary>From carrying a wool bag in Map 1 to the woven wool in Map 3: wash, harvest, dry, collect, weave.</summary>
    protected static void WoolRound()
    {
        Press("btnMap2");
        Engine.Run(1);
        Tap("giengnuoc2");
        Tap("datphoi1");
        Tap("giengnuoc2", 10);
        Tap("giengnuoc2", 8);
        Tap("thungdatphoi1");
        Tap("datphoi2", 39);
        Tap("datphoi2");
        Tap("thunggoTHDry");
        Press("btnMap3");
        Engine.Run(1);
        Tap("thodet", 10);
    }

    protected static PlayerController Player => Get<PlayerController>("NhanVat");
    protected static Vector3 Pos(int i) => Obj("pos" + i).transform.position;
    protected static string Request(int sheep) => Obj("mission" + sheep).transform.GetChild(2).GetComponent<UnityEngine.UI.Image>().overrideSprite.name;
    protected static int ActiveChildren(string name) => Obj(name).GetComponentsInChildren<Transform>().Length - 1;
    protected static string Text(string name) => Get<UnityEngine.UI.Text>(name).text;

    protected static GameObject Obj(string name) => Engine.Find(name);
    protected static T Get<T>(string name) where T : class => Engine.Find(name).GetComponent<T>();
    protected static bool Shown(string name) => Engine.Find(name).activeInHierarchy;
    protected static bool Wrote(string line) => Engine.Output.Contains(line);

    public void Dispose()
    {
        File.Delete(prefs);
        Assert.DoesNotContain(Engine.Output, l => l.StartsWith("exception"));
    }
}
