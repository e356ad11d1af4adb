using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using GameServerStandIn;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, as Unity's is: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the server stand-in in-process on a free loopback port, then the game as Host does, on
/// a fresh PlayerPrefs file, and steps frames.
/// </summary>
public static class Engine
{
    static bool booted;

    public static string SocketURL { get; private set; }

    public static GameServer Server { get; private set; }

    /// <summary>The token saved by the first sign-in, when the game reached Home.</summary>
    public static AuthToken FirstToken { get; private set; }

    public static void Boot()
    {
        // xunit gives each test its own synchronization context: the test's thread runs the frames, so calls that
        // capture the current context (the Phoenix socket's callbacks) must find the engine's.
        if (booted)
        {
            EngineLoop.UseThisThread();
            return;
        }
        booted = true;
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        Server = new GameServer(port, Path.Combine(AppContext.BaseDirectory, "replies.json"));
        Server.Start();
        SocketURL = "ws://127.0.0.1:" + port + "/socket";
        GameHost.Boot(SocketURL, Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"), "prefs.json"));
        Until(() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == SceneConstants.HOME_SCENE);
        FirstToken = PersistantPlayerPref.instance.FetchAuthToken();
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++) EngineLoop.Step(0.05f);
    }

    /// <summary>Steps frames on the real clock until the condition holds or the time is up.</summary>
    public static bool Until(Func<bool> condition, float seconds = 15f)
    {
        DateTime end = DateTime.UtcNow.AddSeconds(seconds);
        while (DateTime.UtcNow < end)
        {
            if (condition()) return true;
            EngineLoop.Step();
            System.Threading.Thread.Sleep(10);
        }
        return condition();
    }
}
