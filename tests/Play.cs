using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh run of the game per test: a new PlayerPrefs file, the example's scene, and the player's
/// taps on the panel on top, each followed by a frame. The console is read back as the game's log.
/// </summary>
public abstract class Play : IDisposable
{
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected Play()
    {
        Host.Reset();
        Environment.SetEnvironmentVariable("ADMOB_VIDEO_NO_FILL", null);
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
        Console.SetOut(output);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(PlayerPrefs.path);
        Assert.Empty(Host.exceptions);
    }

    protected void Start()
    {
        MainScene.Load();
        Host.Frame();
        Host.Frame();
    }

    protected static void Tap(string handler, string arg = null)
    {
        MainScene.Tap(handler, arg);
        Host.Frame();
    }

    protected static void Wait(float seconds) { Host.Run(seconds); }

    protected static string Top { get { return MainScene.Top.name; } }

    protected static GameObject Find(string path) { return MainScene.Find(MainScene.Top, path); }

    protected static T Panel<T>() { return MainScene.Top.GetComponent<T>(); }

    protected string Log { get { return output.ToString(); } }

    /// <summary>How often the log holds the text since the last call.</summary>
    protected int Count(string text)
    {
        int count = Regex.Matches(output.ToString(), Regex.Escape(text)).Count;
        output.GetStringBuilder().Clear();
        return count;
    }

    protected static void Kitchen()
    {
        Tap("OnClickPlay");
        Tap("OnKitchenButtonClicked");
    }

    protected static void Stack(params string[] items)
    {
        foreach (string item in items)
            Tap("OnBunItemClicked", item);
    }

    protected static int[] Heights()
    {
        return Find("Burger").transform.Cast<Transform>().Select(t => (int)t.localPosition.y).ToArray();
    }

    /// <summary>A burger built and on to the eating screen.</summary>
    protected static void Eating()
    {
        Kitchen();
        Stack("Patty1", "1.0");
        Tap("OnNextButtonClicked");
        Tap("callEating");
        Tap("OnNextButtonClicked");
        Wait(0.2f);
    }

    protected static bool Locked(string key) { return PlayerPrefs.GetString(key, "True") == "True"; }
}
