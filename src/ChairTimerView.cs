/*
 * Draws a fill-based countdown for the seat whose turn it is. With DOTween, the fill starts at the
 * elapsed share of the timeout and reaches full over the remaining seconds. As Update watches the
 * fill amount, colour tweens move the image towards the middle colour and then the end colour. The
 * timer stops when the object is disabled, when another seat or no seat is current, and when
 * PossibleActionsView raises its action-done event. Awake subscribes to that event and OnDestroy
 * removes the subscription. Awake also deactivates the object, so nothing shows until a timer
 * starts.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ChairTimerView : MonoBehaviour {

    [SerializeField] Image timerView;
    public Color initialColor;
    public Color middleColor;
    public Color EndColor;
    private Sequence seq;
    private Sequence colorSeq;

    float durationToCompleteAnimation = 0;
    bool isFirstHalf;
    bool isSecondHalf;
    /// <summary>
    /// Seconds for a full turn. This is 10 until a message supplies timeoutInSeconds, after which
    /// the last supplied value is kept.
    /// </summary>
    float totalDuration = 10;

    void Awake () {
        PossibleActionsView.onPossibleActionDone += onPossibleActionDone;
        gameObject.SetActive (false);
    }

    public void RenderChairTimerView (int chairIndex, int? currentChairIndex, float? actionTimeElapsed, int? timeoutInSeconds) {
        
        if(timeoutInSeconds != null) {
            totalDuration = timeoutInSeconds.Value;
        }
        if (!currentChairIndex.HasValue || currentChairIndex.Value != chairIndex || !actionTimeElapsed.HasValue) {
            StopTimerAnimation ();
        } else if (currentChairIndex.Value == chairIndex && timerView.fillAmount == 0.0f) {
            ShowTimerAnimation (actionTimeElapsed.Value);
            if(chairIndex == 0) {
                GameplayEffectsUpdates.BroadcastPlayerTurn();
            }
        }
    }

    public void onPossibleActionDone () {
        StopTimerAnimation ();
    }

    void OnDisable () {
        StopTimerAnimation ();
    }

    void Update () {
        // isFirstHalf and isSecondHalf let each colour change start only once: first towards
        // middleColor, then towards EndColor once the fill reaches 0.70.
        if (timerView.fillAmount >= 0.0f && isFirstHalf) {
            updateTimeImageColor (middleColor);
            isSecondHalf = true;
            isFirstHalf = false;

        } else if (timerView.fillAmount >= 0.70f && isSecondHalf) {
            updateTimeImageColor (EndColor);
            isSecondHalf = false;
        }
    }

    void ShowTimerAnimation (float actionTimeElapsed) {
        seq.Kill ();
        seq = DOTween.Sequence ();
        colorSeq.Kill ();
        isFirstHalf = true;
        timerView.color = initialColor;
        // For example, 4 of 10 seconds elapsed starts the fill at 0.4 and tweens it to 1 over the
        // remaining 6 seconds.
        timerView.fillAmount = actionTimeElapsed / totalDuration;
        durationToCompleteAnimation = calcuateAnimationDuration (actionTimeElapsed);
        gameObject.SetActive (true);
        seq.Append (timerView.DOFillAmount (1, durationToCompleteAnimation)).SetEase (Ease.Linear);
    }

    void updateTimeImageColor (Color color) {
        colorSeq.Kill ();
        colorSeq = DOTween.Sequence ();
        // Each colour change takes half of the remaining turn time, e.g. 3 seconds when 6 remain.
        colorSeq.Append (timerView.DOColor (color, durationToCompleteAnimation / 2)).SetEase (Ease.Linear);
    }

    void StopTimerAnimation () {
        seq.Kill ();
        colorSeq.Kill ();
        timerView.fillAmount = 0;
        timerView.color = initialColor;
        gameObject.SetActive (false);
    }

    float calcuateAnimationDuration (float actionTimeElapsed) {
        return totalDuration - actionTimeElapsed;
    }

    void OnDestroy () {
        PossibleActionsView.onPossibleActionDone -= onPossibleActionDone;
    }
}
