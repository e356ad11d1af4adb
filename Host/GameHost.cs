// The start: does what Unity does when it opens the Splash scene, and no more. It reads the socket URL and the
// PlayerPrefs file, builds each scene from the scene table (scenes.json) and runs the frame loop.
using System;
using System.IO;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class GameHost
{
    public const string DefaultSocketURL = "ws://127.0.0.1:4000/socket";

    static JObject sceneTable;
    static string socketURL;

    /// <summary>Sets the engine up and loads the first scene (it is built at the end of the next frame).</summary>
    public static void Boot(string url, string playerPrefsFile)
    {
        socketURL = url;
        PlayerPrefs.filePath = playerPrefsFile;
        sceneTable = JObject.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "scenes.json")));
        foreach (JProperty scene in sceneTable.Properties()) SceneManager.scenesInBuild.Add(scene.Name);
        SceneManager.sceneBuilder = BuildScene;
        EngineLoop.UseThisThread();
        SceneManager.LoadScene(SceneConstants.SPLASH_SCENE);
    }

    /// <summary>Creates the named scene's objects from the scene table; the socket URL (and the HTTP side of its server) is the start's setting.</summary>
    static void BuildScene(string name)
    {
        JToken objects = sceneTable[name];
        if (objects == null)
        {
            Debug.LogError("No scene named " + name + " in the scene table");
            return;
        }
        Uri socket = new Uri(socketURL);
        string httpURL = (socket.Scheme == "wss" ? "https" : "http") + "://" + socket.Authority;
        string text = objects.ToString().Replace("$socketURL", socketURL).Replace("$httpURL", httpURL);
        PrefabBuilder.BuildScene(JArray.Parse(text));
    }

    public static int Main(string[] args)
    {
        string url = args.Length > 0 ? args[0] : DefaultSocketURL;
        string prefs = args.Length > 1 ? args[1] : Environment.GetEnvironmentVariable("GAME_PLAYERPREFS") ?? "playerprefs.json";
        Console.CancelKeyPress += (sender, e) =>
        {
            e.Cancel = true;
            EngineLoop.Post(Application.Quit);
        };
        Console.WriteLine("[Host] socket " + url + ", PlayerPrefs " + Path.GetFullPath(prefs));
        Boot(url, prefs);
        EngineLoop.Run();
        return 0;
    }
}
