/*
 * Shows a minimum or maximum bet warning with fixed header and amount text, then pulses it with a
 * repeating DOTween fade until onHideErrorMessages kills the pulse and hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SlotMachineErrorMessagesView : MonoBehaviour
{
    public enum ErrorMessageType { MIN_BET_MESSAGE, MAX_BET_MESSAGE }

    public CanvasGroup errorMessageCanvasGroup;
    public Text headerText;
    public Text betValueText;
    Sequence seq;

    #region Game Initialization
    public void onShowErrorMessages(ErrorMessageType errorMessageType)
    {
        // Makes the panel visible before the pulse starts, in case it was hidden.
        errorMessageCanvasGroup.alpha = 1;
        switch (errorMessageType)
        {
            case ErrorMessageType.MIN_BET_MESSAGE:
                RenderTextView(headerText, "MINIMUM BET");
                RenderTextView(betValueText, "1,000");
                break;
            case ErrorMessageType.MAX_BET_MESSAGE:
                RenderTextView(headerText, "MAXIMUM BET");
                RenderTextView(betValueText, "1 Million");
                break;
        }
        // Both message types get the same pulse; calling again restarts it.
        onAnimateErrorMessage();
    }

    public void onHideErrorMessages()
    {
        this.seq.Kill(false);
        errorMessageCanvasGroup.alpha = 0;
    }
    #endregion Game Initialization

    #region Animations
    private void onAnimateErrorMessage()
    {
        // Killing first keeps repeated shows from running parallel pulses.
        this.seq.Kill(false);
        this.seq = DOTween.Sequence();
        // A 0.5 s fade out then a 0.5 s fade in. The completion callback restarts the cycle, so it
        // repeats each second.
        this.seq.Append(errorMessageCanvasGroup.DOFade(0, 0.5f)).
                    Append(errorMessageCanvasGroup.DOFade(1, 0.5f)).
                    SetEase(Ease.InOutSine).OnComplete(onAnimateErrorMessage);
    }
    #endregion Animations

    #region TextView
    void RenderTextView(Text text, string message)
    {
        // Swallows only NullTextLabelException, so a missing label does not stop the pulse from
        // starting.
        try
        {
            TextView.Render(text, message);
        }
        catch (NullTextLabelException e) { }
    }
    #endregion TextView
}
