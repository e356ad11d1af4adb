// Stand-in for Unity's SceneManager: a load destroys the scene's objects that are not kept, builds the new scene through
// the start's scene table (sceneBuilder) and raises sceneLoaded.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0 }

    public struct Scene
    {
        public string name { get; internal set; }

        public int buildIndex { get; internal set; }

        public bool IsValid() { return name != null; }
    }

    public static class SceneManager
    {
        static Scene active;
        static readonly List<KeyValuePair<string, AsyncOperation>> pending = new List<KeyValuePair<string, AsyncOperation>>();

        /// <summary>Builds the objects of the named scene (set by the start from its scene table).</summary>
        public static Action<string> sceneBuilder;

        /// <summary>Scene names in build order, for loads by index.</summary>
        public static List<string> scenesInBuild = new List<string>();

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static event UnityAction<Scene> sceneUnloaded;

        public static Scene GetActiveScene() { return active; }

        public static void LoadScene(string sceneName) { LoadSceneAsync(sceneName); }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            AsyncOperation op = new AsyncOperation();
            pending.Add(new KeyValuePair<string, AsyncOperation>(sceneName, op));
            return op;
        }

        /// <summary>Loads now (the frame loop calls this at the end of each frame for the loads asked for).</summary>
        internal static void RunPendingLoads()
        {
            while (pending.Count > 0)
            {
                KeyValuePair<string, AsyncOperation> load = pending[0];
                pending.RemoveAt(0);
                Load(load.Key);
                load.Value.Complete();
            }
        }

        static void Load(string sceneName)
        {
            Scene old = active;
            EngineLoop.DestroySceneObjects();
            if (old.IsValid() && sceneUnloaded != null) sceneUnloaded(old);
            active = new Scene { name = sceneName, buildIndex = scenesInBuild.IndexOf(sceneName) };
            Console.WriteLine("[Scene] " + sceneName);
            if (sceneBuilder != null) sceneBuilder(sceneName);
            if (sceneLoaded != null) sceneLoaded(active, LoadSceneMode.Single);
        }
    }
}
