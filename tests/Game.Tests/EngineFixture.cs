using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, as Unity's is: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as Host does, on a fresh PlayerPrefs file, and steps frames.</summary>
public static class Engine
{
    static bool booted;

    public static void Boot(string socketURL)
    {
        if (booted) return;
        booted = true;
        GameHost.Boot(socketURL, Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"), "prefs.json"));
        Frames(1);
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++) EngineLoop.Step(0.05f);
    }

    /// <summary>Steps frames until the condition holds or the time is up.</summary>
    public static bool Until(Func<bool> condition, float seconds = 10f)
    {
        DateTime end = DateTime.UtcNow.AddSeconds(seconds);
        while (DateTime.UtcNow < end)
        {
            if (condition()) return true;
            EngineLoop.Step(0.05f);
            System.Threading.Thread.Sleep(10);
        }
        return condition();
    }
}
