/*
 * Shows one of three messages in a single panel, using DOTween fades and a coroutine counter. WIN
 * UPTO, with fixed text, and CURRENT BET, with the formatted value, start a looping fade pulse.
 * CURRENT WINNING stops the pulse and counts its value up from 0 over 1.5 seconds. Hiding stops
 * the pulse and makes the panel transparent.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using AlteRix.Poker;
using TMPro;

public class SlotMachineDynamicMessageView : MonoBehaviour
{
    public enum SlotMachineMessageType { WIN_UPTO_MESSAGE, CURRENT_BET_MESSAGE, CURRENT_WINNING_MESSAGE }

    public Text headerText;
    public Text valueText;
    public CanvasGroup canvasGroup;
    Sequence seq;

    #region Initialization And Termination
    public void onShowMessageView(SlotMachineMessageType slotMachineMessageType, long value)
    {
        // Set before the switch, so after the pulse is killed in the winning case the panel stays
        // fully visible.
        canvasGroup.alpha = 1;
        switch (slotMachineMessageType)
        {
            case SlotMachineMessageType.WIN_UPTO_MESSAGE:
                RenderTextView(headerText, "WIN UPTO");
                RenderTextView(valueText, "5 Million");
                onAnimate();
                break;
            case SlotMachineMessageType.CURRENT_BET_MESSAGE:
                RenderTextView(headerText, "CURRENT BET");
                RenderTextView(valueText, NumberWithAlphabet.Format(value));
                onAnimate();
                break;
            case SlotMachineMessageType.CURRENT_WINNING_MESSAGE:
                // Stopping the pulse keeps the fade from dimming the counting number.
                this.seq.Kill(false);
                RenderTextView(headerText, "CURRENT WINNING");
                renderRewardedChips(value);
                break;
        }
    }

    public void onHideMessageView()
    {
        this.seq.Kill(false);
        canvasGroup.alpha = 0;
    }
    #endregion Initialization And Termination

    #region NumberValueAnimations
    void renderRewardedChips(long value)
    {
        TextNumberValuesAnimationModel chipsValueAnimation = new TextNumberValuesAnimationModel();
        chipsValueAnimation.fromValue = 0;
        chipsValueAnimation.toValue = value;
        chipsValueAnimation.duration = 1.5f;
        // Each counted value comes back through onAnimationChipsValueUpdate and is rendered as "$"
        // plus the alphabet-suffixed number.
        StartCoroutine(TextNumberValueAnimation.CountValueTo(chipsValueAnimation, onAnimationChipsValueUpdate));
    }

    void onAnimationChipsValueUpdate(long value)
    {
        onRewardedChipsUpdate(value);
    }

    void onRewardedChipsUpdate(long value)
    {
        RenderTextView(valueText, "$" + NumberWithAlphabet.Format(value));
    }
    #endregion 

    #region AnimateMessage
    void onAnimate()
    {
        // Killing the old sequence first keeps only one pulse loop alive.
        this.seq.Kill(false);
        this.seq = DOTween.Sequence();
        // One cycle is a 0.5 s fade out then a 0.5 s fade in. OnComplete restarts it, so it loops
        // until killed.
        this.seq.Append(canvasGroup.DOFade(0, 0.5f)).
                    Append(canvasGroup.DOFade(1, 0.5f)).
                    SetEase(Ease.InOutSine).OnComplete(onAnimate);
    }
    #endregion

    #region TextView
    void RenderTextView(Text text, string message)
    {
        // A missing label is ignored, so the animation setup around it still runs.
        try
        {
            TextView.Render(text, message);
        }
        catch (NullTextLabelException e) { }
    }
    #endregion TextView
}
