/*
 * Wires the leaderboard button on every enable, clearing old listeners so handlers don't pile up.
 * A click plays the click sound and loads the Leaderboard scene 0.2 s later.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LeaderBoardButtonView : MonoBehaviour {

	public Button leaderBoardButton;
	void OnEnable() {
		addButtonListener ();
	}

	void addButtonListener() {
		leaderBoardButton.onClick.RemoveAllListeners ();
		leaderBoardButton.onClick.AddListener (() => {
			onLeaderBoardButtonClicked ();
		});
	}

	void onLeaderBoardButtonClicked() {
		EffectsUpdates.BroadcastButtonClickSound ();
		Invoke ("executeButtonAction", 0.2f);
	}

	void executeButtonAction() {
		SceneManager.LoadScene ("Leaderboard");
		CancelInvoke ("executeButtonAction");
	}


}
