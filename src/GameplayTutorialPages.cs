/*
 * Holds ordered gameplay tutorial pages and returns the entry at a zero-based index, or null past
 * the list end.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameplayTutorialPages : MonoBehaviour
{
	public List<GameplayTutorialEntity> availableTutorialPages = new List<GameplayTutorialEntity>();

	public GameplayTutorialEntity getCurrentTutorialPageFromList(int pageNumber)
	{
		if (pageNumber < availableTutorialPages.Count)
		{
			return availableTutorialPages[pageNumber];
		}
		return null;
	}
}
