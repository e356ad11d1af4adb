/*
 * Keeps a static handle to itself for table code, and forwards player actions and current-page
 * lookups to the gameplay tutorial handler, which it starts on each enable.
 */
using UnityEngine;

public class GameplayTutorialTableUpdates : MonoBehaviour
{
	public static GameplayTutorialTableUpdates instance;
	public TableView tableView;

	public GameplayTutorialHandler gameplayTutorialHandler;

	//initiate tutorial after assigning instance
	private void OnEnable()
	{
		// Assigned first because rendered tutorial states reach the table view through this static
		// instance.
		instance = this;
		gameplayTutorialHandler.InitiateTutorial();
	}

	public void onPossibleActionClicked(string subRoomId, SelectedRoomType roomType, long chips)
	{
		gameplayTutorialHandler.onPossibleActionClicked(subRoomId, roomType, chips);
	}
	public GameplayTutorialEntity getCurrentTutorialEntity()
	{
		return gameplayTutorialHandler.currentTutorialEntity;
	}
}
