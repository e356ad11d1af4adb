/*
 * Keeps this object's AudioSource volume in step with the SFX volume from published settings,
 * listening only while the component is enabled.
 */
using UnityEngine;

public class SFXSourceUpdate : MonoBehaviour {
    AudioSource audioSource;
    SettingsDelegate settingsDelegate;

    void Awake() {
        audioSource = GetComponent<AudioSource>();
    }

    void OnEnable() {
        // Stored so OnDisable can unsubscribe this same delegate instance.
        settingsDelegate = new SettingsDelegate(onSettingsUpdate);
        PubSub.Subscribe(PubSubSubscriptionsType.SETTINGS, settingsDelegate);
    }

    void OnDisable() {
        PubSub.Unsubscribe(PubSubSubscriptionsType.SETTINGS, settingsDelegate);
    }

    private void onSettingsUpdate(SettingsModel settings) {
        if (settings != null && audioSource != null) {
            audioSource.volume = settings.sfxVolume;
        }
    }
}
