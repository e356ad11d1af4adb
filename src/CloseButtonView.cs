/*
 * Sets up a close button so that a click plays the shared click sound and then runs the caller's
 * action after a 0.2 second coroutine delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CloseButtonView : ButtonEffectBehaviour
{
	public Button closeButton;
	public void renderCloseButtonView(System.Action action)
	{
		// Listeners are cleared first so that rendering the view again doesn't stack several
		// actions on one click.
		closeButton.onClick.RemoveAllListeners();
		closeButton.onClick.AddListener(() => onCloseButtonClicked(action));
	}

	public void setButtonInteractable(bool isTrue){
		closeButton.interactable = isTrue;
	}
	void onCloseButtonClicked(System.Action action)
	{
		EffectsUpdates.BroadcastButtonClickSound();
		StartCoroutine(executeAction(0.2f, action));
	}
	IEnumerator executeAction(float delay, System.Action action){
		yield return new WaitForSeconds(delay);
		if(action != null)action();
		StopAllCoroutines();
	}
}
