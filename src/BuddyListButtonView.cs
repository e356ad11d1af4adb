/*
 * Loads the BuddyList scene when the assigned button is clicked, after broadcasting the click
 * sound and waiting 0.2 seconds through Invoke.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class BuddyListButtonView : MonoBehaviour
{
	public Button buddyListButton;

	void OnEnable()
	{
		addButtonListener();
	}
	
	private void addButtonListener()
	{
		// Clearing the listeners first means repeated OnEnable calls cannot stack duplicate
		// handlers, so one click schedules one scene load.
		buddyListButton.onClick.RemoveAllListeners();
		
		buddyListButton.onClick.AddListener(onBuddyListButtonClicked);
	}
	
	private void onBuddyListButtonClicked()
	{	
		EffectsUpdates.BroadcastButtonClickSound();
		
		Invoke ("executeButtonAction", 0.2F);
	}
	
	private void executeButtonAction()
	{
		SceneManager.LoadScene ("BuddyList");

		this.CancelInvoke ("executeButtonAction");
	}
	
}
