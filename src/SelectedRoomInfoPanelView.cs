/*
 * Shows a room preview built from a pop-up model. It activates itself, swaps the dealer, table and
 * background sprites for the room type, hides the other type's detail view and renders the
 * matching one. A coroutine then waits 2 seconds for a cash game or 3 for a tournament and closes
 * the panel together with both detail views.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SelectedRoomInfoPanelView : MonoBehaviour {

    public CashGameSelectedRoomDetailView cashGameSelectedRoomDetailView;
	public TournamentSelectedRoomDetailView tournamentSelectedRoomDetailView;

    public Image dealerGirlImage;
    public Sprite cashGameDealerGirlSprite;
    public Sprite tournamentDealerGirlSprite;

	public Image gameplayTableImage;
	public Sprite cashGameTableSprite;
	public Sprite tournamentTableSprite;

	public Image bgImage;
	public Sprite cashGameBGSprite;
	public Sprite tournamentBGSprite;

	public void renderSelectedRoomInfo (PopUpModel popUpModel)
    {
        this.gameObject.SetActive(true);
		// The cast throws if the pop-up data is any type other than SelectedRoomInfoModel.
		SelectedRoomInfoModel selectedRoomInfoModel = (SelectedRoomInfoModel)popUpModel.data;
        onSetGameplayTablewithRoomType(selectedRoomInfoModel.selectedRoomType);
		switch (selectedRoomInfoModel.selectedRoomType)
        {
            case SelectedRoomType.CASH_GAME:
				CashGameRoomModel cashGameRoomModel = selectedRoomInfoModel.cashGameRoomModel;
                // The other type's view is hidden first, so only one detail view is visible at a
                // time.
                tournamentSelectedRoomDetailView.onDisable();
				cashGameSelectedRoomDetailView.renderCashGameRoomDetailView(cashGameRoomModel);
				StartCoroutine(startGameplay(cashGameRoomModel.roomId, cashGameRoomModel.maxPlayersCount, cashGameRoomModel.minBuyIn, selectedRoomInfoModel.selectedRoomType, 2.0f));
                break;
			case SelectedRoomType.TOURNAMENT:
				cashGameSelectedRoomDetailView.onDisable();
				// isGolds is passed as true, so a positive gold requirement is shown with a Gold
				// or Golds word.
				tournamentSelectedRoomDetailView.renderTournamentRoomDetailView(selectedRoomInfoModel.tournamentRoomModel, true);
				TournamentRoomModel tournamentRoomModel = selectedRoomInfoModel.tournamentRoomModel;
				StartCoroutine(startGameplay(tournamentRoomModel.roomId, tournamentRoomModel.maxPlayersCount, tournamentRoomModel.buyIn, selectedRoomInfoModel.selectedRoomType, 3.0f));
				break;
        }
	}

	private IEnumerator startGameplay(string roomId, long? maxPlayersCount, long? minBuyIn, SelectedRoomType selectedRoomType, float delay){
		yield return new WaitForSeconds (delay);
		// Stops every other coroutine on this component, such as a close still pending from an
		// earlier render, before closing.
		StopAllCoroutines ();
		onDisable ();
	}

	/// <summary>
	/// Any room type other than CASH_GAME, tournament included, gets the tournament sprites.
	/// </summary>
	private void onSetGameplayTablewithRoomType (SelectedRoomType roomType){
		if (roomType == SelectedRoomType.CASH_GAME) {
			dealerGirlImage.sprite = cashGameDealerGirlSprite;
			gameplayTableImage.sprite = cashGameTableSprite;
			bgImage.sprite = cashGameBGSprite;
		} else {
			dealerGirlImage.sprite = tournamentDealerGirlSprite;
			gameplayTableImage.sprite = tournamentTableSprite;
			bgImage.sprite = tournamentBGSprite;
		}
	}

    /// <summary>
    /// Hides both detail views and then this panel; SelectedRoomInfoView also calls this for the
    /// hide request.
    /// </summary>
    public void onDisable ()
    {
        cashGameSelectedRoomDetailView.onDisable();
		tournamentSelectedRoomDetailView.onDisable();
        this.gameObject.SetActive(false);
    }
}
