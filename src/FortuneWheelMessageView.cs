/*
 * Turns flags set by other views into UI changes once per frame, switching between the result
 * view, the idle messages and the error message.
 */
using UnityEngine;

public class FortuneWheelMessageView : MonoBehaviour
{
	public FortuneWheelResultView resultView;
	public FortuneWheelDynamicMessageView dynamicMessageView;
	public FortuneWheelErrorMessageView errorMessagesView;
	[HideInInspector]
	public bool isResultView;
	[HideInInspector]
	public bool isDynamicMessageView;
	[HideInInspector]
	public bool isErrorMessageView;
	[HideInInspector]
	public long winningChipsValue;
	[HideInInspector]
	public long currentSessionChipsValue;

	private void Update()
	{
		// The result takes precedence. If both view flags are set, the dynamic flag waits one
		// frame and then hides the result view again.
		if (isResultView)
		{
			resultView.onShowResultView();
			dynamicMessageView.onHideDyamicMessage();
			resultView.renderRewardedChips(winningChipsValue);
			isResultView = false;
		}
		else if (isDynamicMessageView)
		{
			// With no winnings yet this session it shows the win-up-to message, and otherwise the
			// running total.
			if (currentSessionChipsValue <= 0)
			{
				dynamicMessageView.onShowDynamicMessages(FortuneWheelDynamicMessageView.DynamicMessageType.WIN_UPTO_MESSAGE);
			}
			else
			{
				dynamicMessageView.renderCurrentSessionChipsValue(currentSessionChipsValue);
				dynamicMessageView.onShowDynamicMessages(FortuneWheelDynamicMessageView.DynamicMessageType.CURRENT_SESSION_MESSAGE);
			}
			resultView.onHideResultView();
			isDynamicMessageView = false;
		}
		if (isErrorMessageView)
		{
			errorMessagesView.onShowErrorMessages();
			isErrorMessageView = false;
		}
	}
}
