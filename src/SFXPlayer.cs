/*
 * Plays sound effects by name through one AudioSource. PlayOneShot lets effects overlap rather
 * than replace each other. Names are indexed in Start; unknown names are loaded from Resources,
 * appended to the parallel arrays and played, and any exception is swallowed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SFXPlayer : MonoBehaviour
{

    private AudioSource audioSource;
    public AudioClip[] SFXClips = new AudioClip[0];
    [HideInInspector]
    public string[] ClipNames = new string[0];

    /// <summary>
    /// The first instance claims this; later instances destroy their GameObject.
    /// </summary>
    public static SFXPlayer Instance = null;

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;

        }
        else if (Instance != this)
        {
            Destroy(gameObject);
        }

        audioSource = GetComponent<AudioSource>();
    }

    private void Start()
    {
        ClipNames = new string[SFXClips.Length];
        for (int i = 0; i < SFXClips.Length; i++)
        {
            ClipNames[i] = SFXClips[i].name;
        }
    }

    public void PlaySound(string fileName)
    {
        bool soundExist = false;
        int ClipIndex = 0;
        // If names repeat, the last match wins.
        for (int i = 0; i < ClipNames.Length; i++)
        {
            if (ClipNames[i] == fileName)
            {
                soundExist = true;
                ClipIndex = i;
            }
        }

        if (soundExist)
        {
            audioSource.PlayOneShot(SFXClips[ClipIndex]);
        }
        else
        {
            AddNewClipAndPlayIfPossible(fileName, true);
        }
    }

    private void AddNewClipAndPlayIfPossible(string ClipName, bool Play)
    {
        try
        {
            AudioClip Clip = default(AudioClip);
            Clip = (Resources.Load(ClipName) as AudioClip);
            if (Clip != null)
            {
                AudioClip[] tempBGArray = SFXClips;

                SFXClips = new AudioClip[tempBGArray.Length + 1];
                for (int i = 0; i < tempBGArray.Length; i++)
                {
                    SFXClips[i] = tempBGArray[i];
                }
                SFXClips[tempBGArray.Length] = Clip;

                string[] tempClipNames = ClipNames;

                ClipNames = new string[tempClipNames.Length + 1];
                for (int i = 0; i < tempClipNames.Length; i++)
                {
                    ClipNames[i] = tempClipNames[i];
                }
                // Keeping the requested path as the name caches the clip for the next call with
                // the same string.
                ClipNames[tempClipNames.Length] = ClipName;
                audioSource.PlayOneShot(SFXClips[tempBGArray.Length]);
            }
            else
            {
            }
        }
        catch
        {
        }
    }
}
