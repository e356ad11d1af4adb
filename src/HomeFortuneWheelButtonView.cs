/*
 * Loads the FortuneWheel scene from its button 0.2 seconds after broadcasting the click sound.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class HomeFortuneWheelButtonView : MonoBehaviour
{
	public Button fortuneWheelButton;

	void OnEnable()
	{
		addButtonListener();
	}
	
	private void addButtonListener()
	{
		// Removing the old listeners before adding this one keeps each enable from adding another
		// handler.
		fortuneWheelButton.onClick.RemoveAllListeners();
		
		fortuneWheelButton.onClick.AddListener(onFortuneWheelButtonClicked);
	}
	
	private void onFortuneWheelButtonClicked()
	{	
		EffectsUpdates.BroadcastButtonClickSound();
		
		Invoke ("executeButtonAction", 0.2F);
	}
	
	private void executeButtonAction()
	{
		SceneManager.LoadScene ("FortuneWheel");
		
		this.CancelInvoke ("executeButtonAction");
	}
}
