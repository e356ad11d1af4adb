// Stand-in for Unity's built-in components: AudioSource, Animator (with AnimatorStateInfo), CanvasGroup, Canvas, Camera. Nothing plays or draws; they hold their values.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Plays nothing: Play makes isPlaying true until Stop or Pause.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool mute;
        public bool playOnAwake = true;
        public float volume = 1f;
        public float pitch = 1f;
        bool playing;

        public bool isPlaying { get { return playing && clip != null; } }

        /// <summary>As in Unity, a source set to play on awake starts when its object wakes.</summary>
        void Awake() { if (playOnAwake) Play(); }

        public void Play() { playing = true; }
        public void Pause() { playing = false; }
        public void UnPause() { playing = true; }
        public void Stop() { playing = false; }
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
    }

    public struct AnimatorStateInfo
    {
        internal string stateName;

        /// <summary>True for the state last started with Animator.Play, by its name or "Base Layer." path.</summary>
        public bool IsName(string name)
        {
            return !string.IsNullOrEmpty(stateName) && (name == stateName || name == "Base Layer." + stateName);
        }

        public float normalizedTime { get { return 0f; } }
    }

    /// <summary>Keeps its parameters and the state last played; there is no controller, so
    /// parameters start no transitions.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        string currentState;

        public float speed = 1f;

        public void Play(string stateName) { Play(stateName, -1, float.NegativeInfinity); }
        public void Play(string stateName, int layer) { Play(stateName, layer, float.NegativeInfinity); }
        public void Play(string stateName, int layer, float normalizedTime) { currentState = stateName; }

        public void StopPlayback() { }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            AnimatorStateInfo info = new AnimatorStateInfo();
            info.stateName = currentState;
            return info;
        }

        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { bool v; return bools.TryGetValue(name, out v) && v; }
        public void SetTrigger(string name) { bools[name] = true; }
        public void ResetTrigger(string name) { bools[name] = false; }
        public void SetInteger(string name, int value) { ints[name] = value; }
        public int GetInteger(string name) { int v; ints.TryGetValue(name, out v); return v; }
        public void SetFloat(string name, float value) { floats[name] = value; }
        public float GetFloat(string name) { float v; floats.TryGetValue(name, out v); return v; }
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool interactable = true;
        public bool blocksRaycasts = true;
        public bool ignoreParentGroups;
    }

    public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1, WorldSpace = 2 }

    public sealed class Canvas : Behaviour
    {
        public RenderMode renderMode;
        public int sortingOrder;
        public bool overrideSorting;
        public Camera worldCamera;
        public float scaleFactor = 1f;
    }

    /// <summary>World space is screen space in pixels: the conversions are identity-like.</summary>
    public sealed class Camera : Behaviour
    {
        /// <summary>The camera tagged MainCamera; one is made on first use when the scene has none.</summary>
        public static Camera main
        {
            get
            {
                foreach (Camera c in FindObjectsOfType<Camera>())
                {
                    if (c.enabled && c.gameObject.tag == "MainCamera") return c;
                }
                GameObject go = new GameObject("Main Camera");
                go.tag = "MainCamera";
                return go.AddComponent<Camera>();
            }
        }

        public Vector3 WorldToScreenPoint(Vector3 position) { return position; }
        public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            return new Vector3(position.x * Screen.width, position.y * Screen.height, position.z);
        }
    }
}
