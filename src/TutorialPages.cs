/*
 * Holds home tutorial page data and finds a page by its type with a linear scan; the first match
 * wins, and null means no page has that type.
 */
using System.Collections.Generic;
using UnityEngine;

public class TutorialPages : MonoBehaviour
{
	public List<HomeTutorialEntity> availableTutorialPages = new List<HomeTutorialEntity>();

	public HomeTutorialEntity getCurrentTutorialPageFromList(TutorialPageEventType pageType)
	{
		for (int i = 0; i < availableTutorialPages.Count; i++)
		{
			if (availableTutorialPages[i].currentPageType == pageType)
			{
				return availableTutorialPages[i];
			}
		}
		return null;
	}
}
