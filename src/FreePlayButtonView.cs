/*
 * Shows a button that, after the click sound and a 0.2-second delay, loads the GameplayTutorial
 * scene and broadcasts a try-poker analytics event. The button hides itself on wake for players
 * past a play threshold.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class FreePlayButtonView : MonoBehaviour 
{
	public Button freePlayButtonView;

	void OnEnable()
	{
		addButtonListener ();
	}

	private void Awake()
	{
		MainModel mainModel = MainUpdates.instance.mainModel;
	
		if (mainModel != null)
		{
			UserLevelModel userLevel = mainModel.userStatsModel.userLevel;
			TournamentStatsModel tournamentStats = mainModel.tournamentStatsModel;
			
			// Either threshold is enough to hide the button: 25 total games with 3 tournaments
			// hides it, and so do 10 tournaments with 0 games. The check runs only when both
			// models are present.
			if (userLevel != null && tournamentStats != null && (userLevel.totalGames >= 25L || tournamentStats.tournamentsPlayed >= 10L))
			{
				this.gameObject.SetActive (false);
			}
		}
	}

	private void addButtonListener()
	{
		freePlayButtonView.onClick.RemoveAllListeners();

		freePlayButtonView.onClick.AddListener(onFreePlayButtonClicked);
	}

	private void onFreePlayButtonClicked()
	{	
		EffectsUpdates.BroadcastButtonClickSound();

		Invoke ("executeButtonAction", 0.2F);
	}

	private void executeButtonAction()
	{
		SceneManager.LoadScene ("GameplayTutorial");

		GAUpdates.BroadcastTryPokerClickedEvent();

		this.CancelInvoke ("executeButtonAction");
	}

}
