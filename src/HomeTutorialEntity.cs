/*
 * Serializable data for one home tutorial page: its type, speech, next page, delay and on-screen
 * handlers.
 */
using System;

[Serializable]
public class HomeTutorialEntity
{
	public string tutorialPageName;

	public TutorialPageEventType currentPageType;

	public string speechText;

	public TutorialPageEventType nextPageType;

	public float delayForNextPage;

	public PageHandlers pageHandlers;
}
