using UnityEngine;

#pragma warning disable 0414

public class HomeTutorialModeHandler : MonoBehaviour
{
	public TutorialPages tutorialPages;

	public TutorialHandlers tutorialHandlers;

	public TutorialPageEventType currentPageType;

	public TutorialPageEventType previousPageType;

	private HomeTutorialEntity currentHomeTutorial;

	//get current tutorial page and start tutorial accordingly
	private void Start()
	{
		// With no saved key GetInt returns 0, so a first run starts at enum value 0.
		currentPageType = (TutorialPageEventType)PlayerPrefs.GetInt("Tutorial Page Type");
		startTutorial();
	}

	//on start and each time when a action is done, start tutorial
	private void startTutorial()
	{
		if (currentHomeTutorial != null)
		{
			currentHomeTutorial.pageHandlers.setPageAndButtonsActive(false);
			tutorialHandlers.speechBubble.onDeactivateSpeechBubble();
			currentHomeTutorial = null;
		}
		onSetPageAccordingToPageType(currentPageType);
	}

	//based on HomeTutorialEntity set up handlers
	private void onSetPageAccordingToPageType(TutorialPageEventType pageType)
	{
		previousPageType = pageType;
		currentHomeTutorial = tutorialPages.getCurrentTutorialPageFromList(pageType);
		// Every page type that is reached needs an entry in tutorialPages.
		currentHomeTutorial.pageHandlers.setPageAndButtonsActive(true);
		// The skip lambda reads the previousPageType field when it is clicked, not when this page
		// is set up.
		tutorialHandlers.setTutorialItemsOnScreen(currentHomeTutorial.pageHandlers.girlPos,
			currentHomeTutorial.pageHandlers.handPos,currentHomeTutorial.pageHandlers.skipButtonPos, 
			currentHomeTutorial.speechText,() => onTutorialPageCompelete(currentHomeTutorial.nextPageType,
				currentHomeTutorial.delayForNextPage), () => onSkipClicked(previousPageType)
		);
	}

	//call for next tutorial and show presnt tutorial at next page after a delay
	private void onTutorialPageCompelete(TutorialPageEventType pageType, float delayForNextPage = 2f)
	{
		// The page saved here is the one just finished, and the next Start resumes at it.
		getCurrentPageTypeAndSaveCurrentPage(previousPageType);
		currentPageType = pageType;
		// startTutorial is looked up by name.
		Invoke("startTutorial", delayForNextPage);

	}

	//durring next tutorial save current page type
	private void getCurrentPageTypeAndSaveCurrentPage(TutorialPageEventType pageType)
	{
		int _pageType = (int)pageType;
		PlayerPrefs.SetInt("Tutorial Page Type", _pageType);
	}

	//on skip clicked, save skipped page and deactivate tutorial
	private void onSkipClicked(TutorialPageEventType pageType)
	{
		// Skipping saves the current page and hides the whole tour for the rest of this session.
		getCurrentPageTypeAndSaveCurrentPage(pageType);
		if (currentHomeTutorial != null)
		{
			currentHomeTutorial.pageHandlers.setPageAndButtonsActive(false);
			tutorialHandlers.speechBubble.onDeactivateSpeechBubble();
			tutorialPages.gameObject.SetActive(false);
			currentHomeTutorial = null;
		}
	}
}
