using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the game through the host as the player does: a fresh save folder per test, the game's
/// singletons dropped as a restart drops them, time advanced without sleeping.
/// </summary>
public abstract class Play : IDisposable
{
    protected readonly string DataPath = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

    protected Play()
    {
        // The game's server is reached through a proxy: a closed local port unless a test starts the server.
        WWW.Proxy = new Uri("http://127.0.0.1:9");
        Restart();
    }

    /// <summary>Quits nothing: drops every singleton and reloads PlayerPrefs from its file, then starts at Loading.</summary>
    protected void Restart()
    {
        foreach (var t in typeof(Gm).Assembly.GetTypes()) {
            var f = t.GetField("instance", BindingFlags.Static | BindingFlags.NonPublic);
            if (f != null && !t.IsGenericType) { f.SetValue(null, null); }
        }
        TemporaryData.IsEpilogue = false;
        TemporaryData.IsSpeedMax = false;
        UnbiasedTime.Instance.Offset = TimeSpan.Zero;
        Time.timeScale = 1f;
        Player.Errors.Clear();
        Game.Start(DataPath);
    }

    /// <summary>Starts and runs until the named scene is up.</summary>
    protected void StartTo(string scene)
    {
        Assert.True(Game.RunUntil(() => Player.SceneName == scene, 5), "scene " + scene + " not reached, at " + Player.SceneName);
    }

    /// <summary>A player who finished the prologue, standing in the Main scene.</summary>
    protected void StartMain()
    {
        Cdm.Ins.CompletePrologue();
        Restart();
        StartTo("Main");
        Game.Run(0.2f);
    }

    protected static void Click(string path)
    {
        Assert.Null(Game.Click(path));
        Game.Run(0.1f);
    }

    /// <summary>What the game prints (opened addresses, the share sheet) while it does act.</summary>
    protected static string Printed(Action act)
    {
        var old = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try { act(); } finally { Console.SetOut(old); }
        return output.ToString();
    }

    protected static void Shown(string path, bool shown = true)
    {
        var go = Game.Find(path);
        Assert.True(go != null && go.activeInHierarchy == shown, path + (shown ? " is not shown" : " is shown"));
    }

    public void Dispose()
    {
        Assert.Empty(Player.Errors);
        if (Directory.Exists(DataPath)) { Directory.Delete(DataPath, true); }
    }
}
