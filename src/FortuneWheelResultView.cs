/*
 * Shows the spin result and counts the won chips up from 0 to the final value over 1.5 seconds,
 * formatting each step as a dollar sign plus NumberWithAlphabet output.
 */
using UnityEngine;
using UnityEngine.UI;

public class FortuneWheelResultView : MonoBehaviour
{
	public Text resultValueText;

	public void onShowResultView()
	{
		base.gameObject.SetActive(true);
	}

	public void onHideResultView()
	{
		base.gameObject.SetActive(false);
	}

	public void renderRewardedChips(long value)
	{
		TextNumberValuesAnimationModel model = new TextNumberValuesAnimationModel();
		model.fromValue = 0L;
		model.toValue = value;
		model.duration = 1.5f;
		// The coroutine runs on this object, so onShowResultView must activate it first, as
		// FortuneWheelMessageView does.
		StartCoroutine(TextNumberValueAnimation.CountValueTo(model, onAnimationChipsValueUpdate));
	}

	private void onAnimationChipsValueUpdate(long value)
	{
		onRewardedChipsUpdate(value);
	}

	private void onRewardedChipsUpdate(long value)
	{
		RenderTextView(resultValueText, "$" + NumberWithAlphabet.Format(value));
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
