using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
// <summary>
// This script controls the runtime animation and event trigger of the toggle slider.
// <summary>
public class PrivateRoomToggleSliders : MonoBehaviour
{
    public Slider toggleSlider;
    private DG.Tweening.Sequence sliderSeq;

    // on render of slider
    public void onRenderSlider()
    {
        addSliderListener();
    }

    private void addSliderListener()
    {
        // setting the initial value of the slider.
        onUpdateSliderValue(1);
        // Clearing first keeps repeated renders from stacking duplicate handlers.
        toggleSlider.onValueChanged.RemoveAllListeners();
        toggleSlider.onValueChanged.AddListener((float value) =>
        {
            onUpdateToggleSlider();
        });
        onSetToggleSliderEventTrigger();
    }

    private void onUpdateToggleSlider()
    {
    }

    // this method is responsible for animating and playing a sound function on change of the toggle switch.
    private void  onSetToggleSliderEventTrigger()
    {
        EventTrigger eventTrigger = toggleSlider.GetComponent<EventTrigger>();
        // Clearing all triggers removes any entries set up elsewhere on this EventTrigger, and a
        // repeated render adds only one click handler. GetComponent returns null if the slider has
        // no EventTrigger.
        eventTrigger.triggers.Clear();
        EventTrigger.Entry pointerEvent = new EventTrigger.Entry();
        pointerEvent.eventID = EventTriggerType.PointerClick;
        pointerEvent.callback = new EventTrigger.TriggerEvent();
        pointerEvent.callback.AddListener((eventData) => { onToggleSliderClicked(); });
        eventTrigger.triggers.Add(pointerEvent);
    }

    private void onToggleSliderClicked()
    {
        EffectsUpdates.BroadcastButtonSwipeSound();
        // toggles between end and start points simultaneously playing animation on its click.
        if (toggleSlider.value == 1)
            onUpdateSlider(0);
        else
            onUpdateSlider(1);
    }

    private void onUpdateSlider(float endValue)
    {
        // Stops a running tween without jumping to its end, so fast clicks restart from the
        // current value. Kill on a sequence that was never created is a DOTween extension call
        // that tolerates null.
        sliderSeq.Kill(false);
        sliderSeq = DG.Tweening.DOTween.Sequence();
        sliderSeq.Append(toggleSlider.DOValue(endValue, 0.15f, false)).SetEase(Ease.InOutSine).OnComplete(() =>
        {
            // Snaps to the exact end value once the 0.15 s ease finishes.
            onUpdateSliderValue(endValue);
        });
    }

    private  void onUpdateSliderValue(float endValue)
    {
        toggleSlider.value = endValue;
    }
}
