using System;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

#pragma warning disable 0414

public class GameplayTutorialHandler : MonoBehaviour
{
	public RectTransform girlRectTr;

	public TutorialSpeechBubble speechBubble;

	public GameplayTutorialPages[] tutorialPages;

	public Button skipButton;

	public Button retryButton;

	[HideInInspector]
	public GameplayTutorialEntity currentTutorialEntity;

	public GameplayTutorialRoundHandler gameplayTutorialRoundHandler;

	private int currentPageCounter;

	private long playerBettedChips;

	private UserProfile userProfile;

	private UserLevelModel userLevel;

	//Set girl active/ inactive
	private void setActiveTutorialGirl(bool isTrue)
	{
		girlRectTr.gameObject.SetActive(isTrue);
	}

	//Shows speech bubble and calls action after the script is finished
	private void onShowSpeechBubbleAccToPageType(string tutorialScript, Action action = null, float delayForAction = 0)
	{
		speechBubble.ShowScript(tutorialScript, action, delayForAction);
	}

	//Initiate tutorial by setting up buttons and starting 
	public void InitiateTutorial()
	{
		onSetSkipButtonListener();
		onSetRetryButtonListener();
		currentPageCounter = 0;
		startTutorial();
		userProfile = MainUpdates.instance.mainModel.userProfile;
		userLevel = MainUpdates.instance.mainModel.userStatsModel.userLevel;
	}

	private void onSetSkipButtonListener()
	{
		skipButton.onClick.RemoveAllListeners();
		skipButton.onClick.AddListener(onSkipButtonClicked);
	}

	private void onSkipButtonClicked()
	{
		SceneManager.LoadScene("Home");
	}

	private void onSetRetryButtonListener()
	{
		retryButton.onClick.RemoveAllListeners();
		retryButton.onClick.AddListener(onRetryButtonClicked);
		// Retry stays hidden until the last page's timer shows it.
		retryButton.gameObject.SetActive(false);
	}

	private void onRetryButtonClicked()
	{
		// Reloading the scene restarts at page zero, because InitiateTutorial resets the counter.
		SceneManager.LoadScene("GameplayTutorial");
	}

	//Start the tutorial and set current page number
	private void startTutorial()
	{
		// The previous page's girl and bubble are hidden before the next page is looked up.
		if (currentTutorialEntity != null)
		{
			setActiveTutorialGirl(false);
			speechBubble.onDeactivateSpeechBubble();
			currentTutorialEntity = null;
		}

		onSetPageAccordingToPageType(currentPageCounter);
	}

	//based on GameplayTutorialEntity set up handlers
	private void onSetPageAccordingToPageType(int pageCounter)
	{
		// Only the first pages component is ever read. Its list order is the page order, and a
		// counter past the end yields null.
		currentTutorialEntity = tutorialPages[0].getCurrentTutorialPageFromList(pageCounter);

		if (currentTutorialEntity != null)
		{
			setActiveTutorialGirl(true);
			onShowSpeechBubbleAccToPageType(currentTutorialEntity.speechBubbleText, () => onSpeechCompleteAndLoadGameplayState(currentTutorialEntity),
				currentTutorialEntity.timeDelayToShowGameplayState);
		}
		// This is called on every page change so the round prompts follow the flags of the page
		// now shown.
		gameplayTutorialRoundHandler.onHighLightCurrentRunningRoundANdCheckRoundCompleteOrNot(currentTutorialEntity);
	}

	//if current entity has gameplay state JSON, then Load and Render gamplay state.
	//if player can't take any action, Tutorial is not finished and current entity is not round info, start next tutorial
	//if current entity is round info then show round info 
	//if current entity is Tutorial Finish then show retry button else increment current page number 
	private void onSpeechCompleteAndLoadGameplayState(GameplayTutorialEntity entity)
	{
		if (!string.IsNullOrEmpty(entity.gameplayStateJSONToShow))
		{
			loadJSONAndRenderGameplayState(entity.gameplayStateJSONToShow);
		}
		// Pages that wait for a player action or show round info do not advance on a timer. They
		// advance from onPossibleActionClicked or onRoundInfoComplete.
		if (!entity.isPlayerWithPossibleAction && !entity.isTutorialFinished && !entity.showRoundInfo)
		{
			onCompleteTutorialPresentPageAndShowNextPage(entity.timeDelayToShowNextTutorial);
		}
		if (entity.showRoundInfo)
		{
			// The method is invoked by its name as a string, so renaming showRoundInfo stops this
			// call without a compile error.
			gameplayTutorialRoundHandler.Invoke("showRoundInfo", 2.5f);
		}

		if (entity.isTutorialFinished)
		{
			// The retry button appears 2 s after the last speech; the method is looked up by name.
			Invoke("onTutorialFinished", 2f);
		}
		else
		{
			// The counter now points at the next page, and whichever path calls startTutorial next
			// shows that page.
			currentPageCounter++;
		}
	}

	//round info complete and go for next tutorial
	public void onRoundInfoComplete()
	{
		onCompleteTutorialPresentPageAndShowNextPage(2.5f);
	}

	//call for next tutorial and show presnt tutorial at next page after a delay
	private void onCompleteTutorialPresentPageAndShowNextPage(float delayForNextPage = 0f)
	{		
		// startTutorial is looked up by name.
		Invoke("startTutorial", delayForNextPage);

	}

	//to show retry button call after last speech bubble is finished
	private void onTutorialFinished()
	{
		retryButton.gameObject.SetActive(true);
	}

	//Load JSON from resources and Render Gameplay state
	private void loadJSONAndRenderGameplayState(string jsonFile)
	{
		Debug.Log(jsonFile);
		// jsonFile is a Resources path given without its file extension.
		string _jsonString = Resources.Load<TextAsset>(jsonFile).text;

		IsoDateTimeConverter dateTimeConverter = new IsoDateTimeConverter();
		SubRoomState subRoomState = JsonConvert.DeserializeObject <SubRoomState>(_jsonString, dateTimeConverter);
		string freePlaySubRoom = Constants.CASH_SUB_ROOM_TYPES.FREE_PLAY;
		// Only free-play sub-room states are rendered. Any other subRoomId leaves the table as it
		// was.
		if (freePlaySubRoom != subRoomState.subRoomId)
		{
			return;
		}

		updateExistingJSONWithUpdatedGameplayState(subRoomState);
		SelectedRoomType selectedRoomType = SelectedRoomType.CASH_GAME;
		if (subRoomState != null)
		{
			GameplayTutorialTableUpdates.instance.tableView.renderTable(subRoomState, selectedRoomType, subRoomState.chairs.Count);
		}
	}

	//put the player's alias, profile picture and level on the player's own chair
	private void updateExistingJSONWithUpdatedGameplayState(SubRoomState subRoomState)
	{
		if (subRoomState != null)
		{
			// A state without myChairIndex or chairs renders with its preset seat data unchanged.
			if (subRoomState.myChairIndex != null && subRoomState.myChairIndex.HasValue)
			{
				if (subRoomState.chairs != null
				    && subRoomState.chairs[subRoomState.myChairIndex.Value] != null)
				{
					subRoomState.chairs[subRoomState.myChairIndex.Value].chairInfo.aliasName = userProfile.alias;
					subRoomState.chairs[subRoomState.myChairIndex.Value].chairInfo.profilePicURL = userProfile.profilePictureURL;
					subRoomState.chairs[subRoomState.myChairIndex.Value].chairInfo.currentLevel = userLevel == null ? null : userLevel.currentLevel;
				}
			}	
		}
	}

	public void onPossibleActionClicked(string subRoomId, SelectedRoomType roomType, long chips)
	{
		// On a page that requires a raise, any amount other than 4500 steps the counter back so
		// the same page plays again. For example, the counter is 5 after page 4's speech, a wrong
		// bet sets it to 4, and page 4 repeats.
		if (currentTutorialEntity.isRaiseActionRequired && chips != 4500)
		{
			currentPageCounter--;
		}
		onCompleteTutorialPresentPageAndShowNextPage(0.1f);
	}
}
