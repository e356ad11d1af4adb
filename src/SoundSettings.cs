using UnityEngine;

/// <summary>
/// Music and sound-effect volumes, kept by PersistantPlayerPref under the Music and SFX keys. An
/// unsaved volume reads as full.
/// </summary>
public static class SoundSettings {

    public static float fetchMusicVolume () {
        return PersistantPlayerPref.instance.FetchMusicVolume ();
    }

    public static void saveMusicVolume (float musicVolume) {
        PersistantPlayerPref.instance.SaveMusicVolume (musicVolume);
    }

    public static float fetchSFXVolume () {
        return PersistantPlayerPref.instance.FetchSFXVolume ();
    }

    public static void saveSFXVolume (float sfxVolume) {
        PersistantPlayerPref.instance.SaveSFXVolume (sfxVolume);
    }
}
