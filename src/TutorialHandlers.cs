using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

#pragma warning disable 0414

public class TutorialHandlers : MonoBehaviour
{
	public RectTransform girlRectTr;

	public RectTransform handRectTr;

	public RectTransform skipButtonRectTr;

	public Button skipButton;

	public TutorialSpeechBubble speechBubble;

	//set up tutorial by setting up all handler objects at their position,  speech bubble and skip button event
	public void setTutorialItemsOnScreen(RectTransform girlPos, RectTransform handPos, RectTransform skipButtonPos, string speechText, Action onCompleteSpeech, Action onSkipClickEvent)
	{
		setGirlPositionAccToPageType(girlPos);
		setHandlePositionAccToPageType(handPos);
		setSkipButtonPositionAccToPageType(skipButtonPos);

		onShowSpeechBubbleAccToPageType(speechText, onCompleteSpeech);
		onSetSkipButtonListener(onSkipClickEvent);
	}

	//Set girl at specific position
	private void setGirlPositionAccToPageType(RectTransform endPos)
	{
		// A null marker leaves the object where the previous page put it.
		if (girlRectTr != null && endPos != null)
		{
			girlRectTr.gameObject.SetActive(true);
			// With worldPositionStays false and a zero anchoredPosition, the object sits exactly
			// on the marker's anchor.
			girlRectTr.SetParent(endPos, false);
			girlRectTr.anchoredPosition = Vector2.zero;
		}
	}

	//set hand at specific position
	private void setHandlePositionAccToPageType(RectTransform endPos)
	{
		if (handRectTr != null && endPos != null)
		{
			handRectTr.gameObject.SetActive(true);
			handRectTr.SetParent(endPos, false);
			handRectTr.anchoredPosition = Vector2.zero;
		}
	}

	//Set skip button at specific position
	private void setSkipButtonPositionAccToPageType(RectTransform endPos)
	{
		if (skipButtonRectTr != null && endPos != null)
		{
			skipButtonRectTr.gameObject.SetActive(true);
			skipButtonRectTr.SetParent(endPos, false);
			skipButtonRectTr.anchoredPosition= Vector2.zero;
		}
	}

	//set up skip button
	private void onSetSkipButtonListener(Action onClickEvent)
	{
		skipButton.onClick.RemoveAllListeners();
		// Old listeners are removed so only the current page's skip action fires.
		skipButton.onClick.AddListener(() => onSkipButtonClicked(onClickEvent));
	}

	private void onSkipButtonClicked(Action onClickEvent)
	{
		if (onClickEvent != null)
		{
			onClickEvent();
		}
	}

	//call to show speech bubble
	private void onShowSpeechBubbleAccToPageType(string tutorialScript, Action action = null)
	{
		speechBubble.ShowScript(tutorialScript, action, 0f);
	}

	//call to show speech bubble with delay
	private IEnumerator onShowSpeechBubbleWithDelay(string tutorialScript, Action action = null, float delay = 0f)
	{
		yield return new WaitForSeconds(delay);
		speechBubble.ShowScript(tutorialScript, action, 0f);
	}
}
