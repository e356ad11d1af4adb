/*
 * Plays sound effects in response to effects events broadcast through PubSub, keeping a single
 * controller alive across scene loads. Awake keeps the first instance and destroys later
 * duplicates. OnEnable and OnDisable subscribe and unsubscribe the stored delegate. onEffectsEvent
 * picks a clip per event type and plays it on the shared audioSource.
 */
using System;
using UnityEngine;

public class SFXController : MonoBehaviour {

    public static SFXController instance = null;

    public AudioClip buttonClickClip;
    public AudioClip windowsPopUp;
    public AudioClip chipsAddition;
    public AudioClip slotMachineRunningClip;
    public AudioClip lobbySlection;
    public AudioClip buttonSwipeSound;
    public AudioClip errorSound;

    public AudioSource audioSource;

    /// <summary>
    /// Kept in a field so OnDisable unsubscribes the same delegate that OnEnable subscribed.
    /// </summary>
    EffectsDelegate effectsDelegate;

    void Awake() {
        if (instance == null) {
            DontDestroyOnLoad (gameObject);
            instance = this;
        } else if (instance != this) {
            Destroy (gameObject);
        }
    }

    void OnEnable() {

        effectsDelegate = new EffectsDelegate(onEffectsEvent);
        PubSub.Subscribe(PubSubSubscriptionsType.EFFECTS, effectsDelegate);
    }
    
    void OnDisable() {
        PubSub.Unsubscribe(PubSubSubscriptionsType.EFFECTS, effectsDelegate);
    }

    public void onEffectsEvent(EffectsEvent effectsEvent) {
        switch (effectsEvent.type) {
        case EffectsEventType.BUTTON_CLICKED_SOUND:
            PlayClip(buttonClickClip);
            break;
        case EffectsEventType.WINDOW_POPUP_SOUND:
            PlayClip(windowsPopUp);
            break;
        // These two sounds use PlayOneShot, so they layer over other sounds instead of replacing
        // the source's clip.
        case EffectsEventType.ADD_CHIPS_SOUND:
            PlayOneShot(chipsAddition);
            break;
        case EffectsEventType.SLOT_MACHINE_RUNNING:
            PlayOneShot(slotMachineRunningClip);
            break;
        case EffectsEventType.LOBBY_SELECTION_SOUND:
            PlayClip(lobbySlection);
            break;
        case EffectsEventType.BUTTON_SWIPE_SOUND:
            PlayClip(buttonSwipeSound);
            break;
        case EffectsEventType.ERROR_SOUND:
            PlayClip(errorSound);
            break;
        default:
            break;
        }
    }

    /// <summary>
    /// Swapping the clip and calling Play restarts the source with the new clip, cutting off the
    /// clip it was playing before.
    /// </summary>
    public void PlayClip(AudioClip audioClip) {
        audioSource.clip = audioClip;
        audioSource.Play ();
    }

    public void PlayOneShot(AudioClip audioClip) {
        audioSource.PlayOneShot (audioClip);
    }
}
