/*
 * Picks the lobby layout when OnCheckLobbyInIPad is called. On devices whose model name contains
 * "iPad", the four game cards move into the iPad layout at fixed sizes and the other layout is
 * hidden. On other devices the scroll view's content is cleared and the iPad layout is hidden.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class LobbyGamesContentView : MonoBehaviour
{
	public RectTransform cashGamesRect;
	public RectTransform tournamentsRect;
	public RectTransform slotsRect;
	public RectTransform fortuneRect;

	public RectTransform contentLayoutforOtherDevice;
	public RectTransform contentLayoutforIpad;

	public void OnCheckLobbyInIPad ()
	{
		if (SystemInfo.deviceModel.Contains ("iPad")) {

			onCheckLobbyItemsForIpad ();
			contentLayoutforOtherDevice.gameObject.SetActive (false);

		} else {

			// With content set to null the ScrollRect has nothing to scroll.
			GetComponent<ScrollRect> ().content = null;
			contentLayoutforIpad.gameObject.SetActive (false);
		}
	}

	private void onCheckLobbyItemsForIpad ()
	{

		cashGamesRect.SetParent (contentLayoutforIpad);
		tournamentsRect.SetParent (contentLayoutforIpad);
		slotsRect.SetParent (contentLayoutforIpad);
		fortuneRect.SetParent (contentLayoutforIpad);

		cashGamesRect.sizeDelta = new Vector2 (360, 575);
		tournamentsRect.sizeDelta = new Vector2 (360, 575);
		slotsRect.sizeDelta = new Vector2 (420, 580);
		fortuneRect.sizeDelta = new Vector2 (420, 580);
	}
}
