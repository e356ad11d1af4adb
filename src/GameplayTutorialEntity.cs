/*
 * Serializable data for a single tutorial step, edited in the Unity Inspector. Header attributes
 * only group the fields into labelled sections there, and Multiline gives the speech text a
 * multi-line box.
 */
using UnityEngine;

[System.Serializable]
public class GameplayTutorialEntity {

	[Header("Tutorial Type")]
	public string tutorialType;

	[Header("Speach To Be Displayed")]
	[Multiline]
	public string speechBubbleText;

	[Header ("JSON Info")]
	public float timeDelayToShowGameplayState;
	/// <summary>
	/// Stored as raw JSON text; this class neither parses nor validates it.
	/// </summary>
	public string gameplayStateJSONToShow;

	[Header ("Round Info")]
	public bool showRoundInfo;
	public bool isPreflopRound;
	public bool isFlopRound;
	public bool isTurnRound;
	public bool isRiverRound;
	public bool isRoundComplete;

	[Header ("Possible Action Info")]
	public bool isPlayerWithPossibleAction;
	public bool isCheckActionRequired;
	public bool isCallActionRequired;
	public bool isRaiseActionRequired;
	public bool isBetActionRequired;
	public bool isAllInActionRequired;
	public bool isFoldActionRequired;

	[Header ("Time gap for next Page")]
	public float timeDelayToShowNextTutorial;

	[Header ("Check Tutorial Done or Not")]
	public bool isTutorialFinished;



	public GameplayTutorialEntity () {
	}
}
