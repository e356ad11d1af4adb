/*
 * Shows one of three pulsing message groups at a time and fills in the bet and session values they
 * display. Showing a type makes its group opaque, hides the other two and starts an endless fade
 * loop held in seq, and hiding stops that loop.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class FortuneWheelDynamicMessageView : MonoBehaviour
{
	public enum DynamicMessageType
	{
		WIN_UPTO_MESSAGE,
		CURRENT_BET_MESSAGE,
		CURRENT_SESSION_MESSAGE
	}

	public CanvasGroup winUptoMessageGroup;
	public CanvasGroup currentBetMessageGroup;
	public CanvasGroup currentSessionMessageGroup;
	public Text currentbetGoldValue;
	public Text currentSessionChipsValue;
	private Sequence seq;

	public void renderCurrentBetGoldValue(long betValue)
	{
		RenderTextView(currentbetGoldValue, betValue.ToString());
	}

	public void renderCurrentSessionChipsValue(long sessionValue)
	{
		RenderTextView(currentSessionChipsValue, NumberWithAlphabet.Format(sessionValue));
	}

	public void onShowDynamicMessages(DynamicMessageType type)
	{
		switch (type)
		{
		case DynamicMessageType.WIN_UPTO_MESSAGE:
			winUptoMessageGroup.alpha = 1f;
			currentBetMessageGroup.alpha = 0f;
			currentSessionMessageGroup.alpha = 0f;
			onAnimateCanvasGroup(winUptoMessageGroup);
			break;
		case DynamicMessageType.CURRENT_BET_MESSAGE:
			currentBetMessageGroup.alpha = 1f;
			winUptoMessageGroup.alpha = 0f;
			currentSessionMessageGroup.alpha = 0f;
			onAnimateCanvasGroup(currentBetMessageGroup);
			break;
		case DynamicMessageType.CURRENT_SESSION_MESSAGE:
			currentBetMessageGroup.alpha = 0f;
			winUptoMessageGroup.alpha = 0f;
			currentSessionMessageGroup.alpha = 1f;
			onAnimateCanvasGroup(currentSessionMessageGroup);
			break;
		}
	}

	public void onHideDyamicMessage()
	{
		// Stopping the loop first keeps its next fade-in from making a group visible again after
		// the alphas are zeroed.
		seq.Kill(false);
		currentBetMessageGroup.alpha = 0f;
		winUptoMessageGroup.alpha = 0f;
		currentSessionMessageGroup.alpha = 0f;
	}

	private void onAnimateCanvasGroup(CanvasGroup canvasGruop)
	{
		// Killing without completing skips OnComplete, so the old loop ends instead of restarting.
		// Each cycle fades out over 0.5 s and back in over 0.5 s, then calls this method again for
		// the same group.
		seq.Kill(false);
		seq = DOTween.Sequence();
		seq.Append(canvasGruop.DOFade(0f, 0.5f)).Append(canvasGruop.DOFade(1f, 0.5f)).SetEase(Ease.InOutSine)
			.OnComplete(delegate
			{
				onAnimateCanvasGroup(canvasGruop);
			});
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
