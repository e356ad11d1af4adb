/*
 * Shows a single pulsing error message whose text comes from one of two rich-text strings.
 * renderErrorMessage only sets the text. onShowErrorMessages makes the message visible and starts
 * a fade loop in seq, and onHideErrorMessages stops the loop and hides it.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class FortuneWheelErrorMessageView : MonoBehaviour
{
	public enum ErrorMessageType
	{
		MIN_BET_MESSAGE,
		MAX_BET_MESSAGE
	}

	public CanvasGroup errorMessageCanvasGroup;
	public Text errorMessageText;
	private Sequence seq;
	private string minBetErrorMessage = "<size=30>Bet atleast</size>\n<size=35>1 Gold</size>\n<size=30>to spin the wheel</size>";
	/// <summary>
	/// The 100 stated here is the cap held in FortuneWheelBetView.maxBetValue.
	/// </summary>
	private string maxBetErrorMessage = "You can bet \nmax upto\n<size=35>100 Golds</size>";

	public void renderErrorMessage(ErrorMessageType errorMessageType)
	{
		switch (errorMessageType)
		{
		case ErrorMessageType.MIN_BET_MESSAGE:
			RenderTextView(errorMessageText, minBetErrorMessage);
			break;
		case ErrorMessageType.MAX_BET_MESSAGE:
			RenderTextView(errorMessageText, maxBetErrorMessage);
			break;
		}
	}

	public void onShowErrorMessages()
	{
		errorMessageCanvasGroup.alpha = 1f;
		onAnimateErrorMessage();
	}

	public void onHideErrorMessages()
	{
		seq.Kill(false);
		errorMessageCanvasGroup.alpha = 0f;
	}

	private void onAnimateErrorMessage()
	{
		// Uses the same one-second fade-out-then-in loop as the dynamic messages, and killing the
		// old sequence first keeps only one loop running.
		seq.Kill(false);
		seq = DOTween.Sequence();
		seq.Append(errorMessageCanvasGroup.DOFade(0f, 0.5f)).Append(errorMessageCanvasGroup.DOFade(1f, 0.5f)).SetEase(Ease.InOutSine)
			.OnComplete(onAnimateErrorMessage);
	}

	private void RenderTextView(Text text, string message)
	{
		try
		{
			TextView.Render(text, message);
		}
		catch (NullTextLabelException)
		{
		}
	}
}
