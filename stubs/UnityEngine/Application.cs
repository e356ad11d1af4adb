// Stand-in for Unity's Application, Time and Random, and the script attributes the inspector reads.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>What the device reports; a setting, so a test may take the network away.</summary>
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

        public static RuntimePlatform platform = RuntimePlatform.Android;

        public static SystemLanguage systemLanguage = SystemLanguage.English;

        public static string productName = "Poker";

        public static string version = "1.0";

        public static string persistentDataPath
        {
            get
            {
                // Returns a "persistent" folder beside the PlayerPrefs file and creates it on
                // every read, while Unity returns a fixed per-platform folder.
                string dir = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(PlayerPrefs.filePath)), "persistent");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        /// <summary>
        /// Only writes the address to the console, unlike Unity, which opens it in the browser.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("[OpenURL] " + url); }

        public static void Quit()
        {
            EngineLoop.SendToAll("OnApplicationQuit");
            EngineLoop.quitRequested = true;
        }
    }

    public static class Time
    {
        static readonly System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();

        public static float deltaTime { get; private set; }

        public static float unscaledDeltaTime { get; private set; }

        public static float time { get; private set; }

        public static float unscaledTime { get; private set; }

        public static float timeScale = 1f;

        public static int frameCount { get; private set; }

        public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }

        internal static void Advance(float dt)
        {
            frameCount++;
            unscaledDeltaTime = dt;
            unscaledTime += dt;
            deltaTime = dt * timeScale;
            time += deltaTime;
        }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        /// <summary>Upper bound excluded, as Unity's integer Range.</summary>
        public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }

        /// <summary>
        /// System.Random's NextDouble never returns 1, while Unity's value can be anything from 0
        /// to 1, both ends included.
        /// </summary>
        public static float value { get { return (float)generator.NextDouble(); } }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class MultilineAttribute : Attribute
    {
        public MultilineAttribute() { }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1, m_Type2;

        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }
}
