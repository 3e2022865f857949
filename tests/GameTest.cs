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
