// Stand-in for Unity's built-in components: AudioSource, Animator (with AnimatorStateInfo), CanvasGroup, Camera. Nothing plays or draws; they hold their values.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Plays nothing: Play makes isPlaying true until Stop or Pause.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool playOnAwake = true;
        public float volume = 1f;
        bool playing;

        public bool isPlaying { get { return playing && clip != null; } }

        /// <summary>As in Unity, a source set to play on awake starts when its object wakes.</summary>
        void Awake() { if (playOnAwake) Play(); }

        public void Play() { playing = true; }
        public void Pause() { playing = false; }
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
    }

    /// <summary>Keeps its parameters and the state last played; there is no controller, so
    /// parameters start no transitions.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        string currentState;

        public void Play(string stateName) { Play(stateName, -1, float.NegativeInfinity); }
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
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool interactable = true;
        public bool blocksRaycasts = true;
        public bool ignoreParentGroups;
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

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
        }
    }
}
