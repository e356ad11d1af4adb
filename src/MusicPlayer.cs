/*
 * Plays background music through one AudioSource and picks clips by name. Start indexes the
 * inspector clips by name. A name that is not found is loaded from Resources, appended and played.
 * Volume follows the settings model from enable until disable.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MusicPlayer : MonoBehaviour
{

    private AudioSource audioSource;
    public AudioClip[] BGMusicArray = new AudioClip[0];
    [HideInInspector]
    public string[] ClipNames = new string[0];

    /// <summary>
    /// The first instance to wake claims this; later instances destroy their GameObject.
    /// </summary>
    public static MusicPlayer Instance = null;

    SettingsDelegate settingsDelegate;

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

    /// <summary>
    /// Follows the saved music setting from the start and on every change: a volume of 0 pauses
    /// the music, any other volume plays it at that volume.
    /// </summary>
    private void OnEnable()
    {
        settingsDelegate = new SettingsDelegate(onSettingsUpdate);
        PubSub.Subscribe(PubSubSubscriptionsType.SETTINGS, settingsDelegate);
        // Applies the current settings now instead of waiting for the next broadcast.
        onSettingsUpdate(MainUpdates.instance.mainModel.settingsModel);
    }

    private void OnDisable()
    {
        PubSub.Unsubscribe(PubSubSubscriptionsType.SETTINGS, settingsDelegate);
    }

    private void onSettingsUpdate(SettingsModel settings)
    {
        audioSource.volume = settings.musicVolume;
        if (settings.musicVolume == 0f)
        {
            Pause();
        }
        else if (!audioSource.isPlaying)
        {
            Resume();
        }
    }

    private void Start()
    {
        // Built in the same order as BGMusicArray, so index i names clip i.
        ClipNames = new string[BGMusicArray.Length];
        for (int i = 0; i < BGMusicArray.Length; i++)
        {
            ClipNames[i] = BGMusicArray[i].name;
        }
    }

    public void PlaySound(string fileName)
    {
        bool soundExist = false;
        int ClipIndex = 0;
        // The loop does not stop at a match, so with duplicate names the last one wins. ClipIndex
        // is only read when a match was found.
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
            audioSource.clip = BGMusicArray[ClipIndex];
            audioSource.Play();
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
            // Yields null when no asset exists at that path or the asset is not an AudioClip.
            // Either case leaves everything unchanged.
            Clip = (Resources.Load(ClipName) as AudioClip);
            if (Clip != null)
            {
                AudioClip[] tempBGArray = BGMusicArray;

                // Both arrays grow by one and keep their old entries, so they stay parallel.
                BGMusicArray = new AudioClip[tempBGArray.Length + 1];
                for (int i = 0; i < tempBGArray.Length; i++)
                {
                    BGMusicArray[i] = tempBGArray[i];
                }
                BGMusicArray[tempBGArray.Length] = Clip;

                string[] tempClipNames = ClipNames;

                ClipNames = new string[tempClipNames.Length + 1];
                for (int i = 0; i < tempClipNames.Length; i++)
                {
                    ClipNames[i] = tempClipNames[i];
                }
                // Storing the requested path as the name lets the next call with the same string
                // find the clip without loading it again.
                ClipNames[tempClipNames.Length] = ClipName;

                // Stops the current clip before switching to the newly appended one.
                Stop();
                audioSource.clip = BGMusicArray[tempBGArray.Length];
                audioSource.Play();
            }
            else
            {
            }
        }
        catch
        {
        }
    }

    public void Pause()
    {
        audioSource.Pause();
    }

    public void Resume()
    {
        audioSource.Play();
    }

    public void Stop()
    {
        audioSource.Stop();
    }

}
