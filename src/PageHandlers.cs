/*
 * Marks one tutorial page's anchor points for the girl, hand and skip button, and toggles the page
 * together with its optional highlighted button.
 */
using UnityEngine;

public class PageHandlers : MonoBehaviour
{
	public RectTransform girlPos;

	public RectTransform handPos;

	public RectTransform skipButtonPos;

	public GameObject buttonToHighlight;

	public void setPageAndButtonsActive(bool isTrue)
	{
		gameObject.SetActive(isTrue);
		if (buttonToHighlight != null)
		{
			buttonToHighlight.SetActive(isTrue);
		}
	}
}
