/*
 * A click broadcasts the button sound and, 0.2 seconds later, loads the SlotMachine scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class HomeSlotMachineButtonView : MonoBehaviour
{
	public Button slotMachineButton;

	void OnEnable()
	{
		addButtonListener();
	}
	
	private void addButtonListener()
	{
		// Listeners are cleared first so that re-enabling the object leaves exactly one click
		// handler.
		slotMachineButton.onClick.RemoveAllListeners();
		
		slotMachineButton.onClick.AddListener(onSlotMachineButtonClicked);
	}
	
	private void onSlotMachineButtonClicked()
	{	
		EffectsUpdates.BroadcastButtonClickSound();
		
		Invoke ("executeButtonAction", 0.2F);
	}
	
	private void executeButtonAction()
	{
		SceneManager.LoadScene ("SlotMachine");
		
		this.CancelInvoke ("executeButtonAction");
	}
}
