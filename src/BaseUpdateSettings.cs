/*
 * Runs an on/off toggle built on a Slider. Assigning toggleState starts a DOTween sequence that
 * either recolors the handle and background or cross-fades two images, while moving the slider to
 * 1 or 0. Init seeds the state from a float and replaces the slider's EventTrigger entries with
 * one click handler that flips the state. When a sequence completes, updateCurrentSettingValue
 * gets the final slider value: the base version broadcasts the current settings model, and
 * subclasses override it to store the value first.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class BaseUpdateSettings : MonoBehaviour {
    public Slider toggleSlider;
    public Image handleImage;
    public Image sliderBGImage;
    /// <summary>
    /// False animates with the color fields below; true fades switchImages instead.
    /// </summary>
    public bool isSwitchingBySprite ;

    /// <summary>
    /// Index 0 fades in for OFF and index 1 for ON, so two entries are needed.
    /// </summary>
    [Header ("Set Switching with Sprite")]
    public Image[] switchImages;

    [Header ("Set Switching with Color")]
    public Color OnColor;
    public Color OffColor;
    public Color SliderBGOnColor;
    public Color SliderBGOffColor;
    /// <summary>
    /// Duration in seconds shared by every tween in one sequence.
    /// </summary>
    public float duration;

    ESettings currentState;

    public ESettings toggleState {
        get {
            return currentState;
        }
        // Every assignment restarts the animation, even when the value is unchanged.
        set {
            currentState = value;
            if (!isSwitchingBySprite) {
                switchToggleStateWithColor (currentState);
            } else {
                switchToggleStateWithSprite (currentState);
            }
        }
    }

    public virtual void Init (float value) {
        toggleSlider.value = value;
        // The float is truncated before the enum cast, so 0.6 becomes 0 and 1.0 becomes 1. Because
        // the state is set here, enabling the view runs an animation whose completion also calls
        // updateCurrentSettingValue once.
        toggleState = (ESettings) (int) toggleSlider.value;
        setToggleSliderEventTrigger ();
    }
    //using Color
    void switchToggleStateWithColor (ESettings state) {
        if (state.Equals (ESettings.ON)) {
            onUpdateSliderWithColor (1f, OnColor, SliderBGOnColor);
        } else {
            onUpdateSliderWithColor (0f, OffColor, SliderBGOffColor);
        }
    }

    //Using Sprite
    void switchToggleStateWithSprite (ESettings state) {
        if (state.Equals (ESettings.ON)) {
            onUpdateSliderWithSprite (1f, 0f);
        } else {
            onUpdateSliderWithSprite (0f, 1f);
        } 
    } 
    
    void setToggleSliderEventTrigger () {
        // Needs an EventTrigger on the slider. Clearing it first keeps repeated Init calls from
        // stacking click handlers.
        EventTrigger eventTrigger = toggleSlider.GetComponent<EventTrigger> ();
        eventTrigger.triggers.Clear ();
        EventTrigger.Entry entry = new EventTrigger.Entry ();
        entry.eventID = EventTriggerType.PointerClick;
        entry.callback = new EventTrigger.TriggerEvent ();
        entry.callback.AddListener ((BaseEventData eventData) => {
            onToggleSliderClicked ();
        });
        eventTrigger.triggers.Add (entry);
    } 

    public void onToggleSliderClicked () {
        EffectsUpdates.BroadcastButtonSwipeSound ();
        // Any state other than ON becomes ON.
        toggleState = toggleState.Equals (ESettings.ON) ? ESettings.OFF : ESettings.ON;
    }

    void onUpdateSliderWithColor (float endValue, Color endColor, Color bgEndColor) {
        // Kills without completing, so a quick second click drops the first tween and its
        // OnComplete.
        seq.Kill (false);
        seq = DOTween.Sequence ();
        seq.Append (handleImage.DOColor (endColor, duration))
            .Join (sliderBGImage.DOColor (bgEndColor, duration))
            .Join (toggleSlider.DOValue (endValue, duration))
            .SetEase (Ease.InOutSine)
            .OnComplete (() => {
                // Reports the slider where the tween left it: 1 after ON, 0 after OFF.
                updateCurrentSettingValue (toggleSlider.value);
            });
    }

    void onUpdateSliderWithSprite (float onValue, float offValue) {
        seq.Kill (false);
        seq = DOTween.Sequence ();
        // For ON (1, 0), image 1 fades to opaque and image 0 to transparent. OFF swaps them.
        seq.Append (switchImages[1].DOFade (onValue, duration))
            .Join (switchImages[0].DOFade (offValue, duration))
            .Join (toggleSlider.DOValue (onValue, duration))
            .SetEase (Ease.InOutSine)
            .OnComplete (() => {
                updateCurrentSettingValue (toggleSlider.value);
            });
    }
    public virtual void updateCurrentSettingValue (float value) {
        // Ignores the value and sends the whole current settings model.
        SettingsModel settingsModel = SettingsUpdates.getCurrentSettings();
        ServerChannelEvent serverChannelEvent = new ServerChannelEvent(ServerChannelEventType.UpdateSettings, null, settingsModel);
        PubSub.Broadcast(PubSubSubscriptionsType.SERVER_CHANNEL_EVENT, serverChannelEvent);
    }
    /// <summary>
    /// The sequence currently animating this toggle, replaced on each state change.
    /// </summary>
    Sequence seq;
}
