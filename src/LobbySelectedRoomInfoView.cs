/*
 * Renders the selected room card and decides what its two buttons do. For a tournament it checks
 * chips against the buy-in and then golds against golds required; for a cash game it checks only
 * chips against the min buy-in. A shortfall wires both buttons to a not-enough popup that lists
 * IAP offers covering the gap. Otherwise an analytics selected-room event is sent at render time,
 * and both buttons start the play flow. That flow stores the selection in the main model, shows
 * the room info popup and loads the Gameplay scene after a one-second coroutine delay.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LobbySelectedRoomInfoView : MonoBehaviour
{
    public Text roomNameText;
    public Image gameIconImage;

    public Button roomButton;
    public Button roomIconButton;
    public LobbyTournamentPrizeView lobbyTournamentPrizeView;
    public Sprite cashGamesIconSprite;
    public Sprite tournamentIconSprite;

    public void renderTournamentView(TournamentRoomModel tournamentRoomModel)
    {
        lobbyTournamentPrizeView.renderView(tournamentRoomModel);
        RenderTextView(roomNameText, tournamentRoomModel.name);

        gameIconImage.sprite = tournamentIconSprite;

        // Listeners are cleared before new ones are added, so re-rendering from a slider move or a
        // purchase refresh replaces the click handlers instead of stacking them.
        roomButton.onClick.RemoveAllListeners();
        roomIconButton.onClick.RemoveAllListeners();

        // Chips are checked before golds, so a player short of both sees only the chips offer.
        if (!hasEnoughChipsToJoin(tournamentRoomModel.buyIn))
        {
            roomButton.onClick.AddListener(() =>
            {
                BroadcastRecommededChipsIAPs(tournamentRoomModel.buyIn);
            });
            roomIconButton.onClick.AddListener(() =>
            {
                BroadcastRecommededChipsIAPs(tournamentRoomModel.buyIn);
            });
        }
        else if (!hasEnoughGoldsToJoin(tournamentRoomModel.goldsRequired))
        {
            roomButton.onClick.AddListener(() =>
            {
                BroadcastRecommededGoldsIAPs(tournamentRoomModel.goldsRequired);
            });
            roomIconButton.onClick.AddListener(() =>
            {
                BroadcastRecommededGoldsIAPs(tournamentRoomModel.goldsRequired);
            });
        }
        else
        {
            // Sent each time an affordable room is rendered, not when it is clicked.
            SelectedRoomEvent selectedRoomEvent = new SelectedRoomEvent("Tournament", tournamentRoomModel.roomId);
            GAUpdates.BroadcastSelectedRoomEvent(selectedRoomEvent);
            roomButton.onClick.AddListener(() =>
                {
                    // The cash model argument is null because, for this type, the switch in
                    // onPlayClicked reads only the tournament model.
                    onPlayClicked(null, tournamentRoomModel, SelectedRoomType.TOURNAMENT, true);
                });
            roomIconButton.onClick.AddListener(() =>
                {
                    onPlayClicked(null, tournamentRoomModel, SelectedRoomType.TOURNAMENT, true);
                });
        }
    }

    public void renderCashGameView(CashGameRoomModel cashGameRoomModel)
    {
        gameIconImage.sprite = cashGamesIconSprite;
        // Cash rooms have no prize table, so it is hidden, and golds are never checked for them.
        lobbyTournamentPrizeView.disable();
        RenderTextView(roomNameText, cashGameRoomModel.name.ToUpper());


        roomButton.onClick.RemoveAllListeners();
        roomIconButton.onClick.RemoveAllListeners();

        if (!hasEnoughChipsToJoin(cashGameRoomModel.minBuyIn))
        {
            roomButton.onClick.AddListener(() =>
            {
                BroadcastRecommededChipsIAPs(cashGameRoomModel.minBuyIn);
            });
            roomIconButton.onClick.AddListener(() =>
            {
                BroadcastRecommededChipsIAPs(cashGameRoomModel.minBuyIn);
            });
        }
        else
        {

            SelectedRoomEvent selectedRoomEvent = new SelectedRoomEvent("Cash_Game", cashGameRoomModel.roomId);
            GAUpdates.BroadcastSelectedRoomEvent(selectedRoomEvent);
            roomButton.onClick.AddListener(() =>
                {
                    onPlayClicked(cashGameRoomModel, null, SelectedRoomType.CASH_GAME, false);
                });
            roomIconButton.onClick.AddListener(() =>
                {
                    onPlayClicked(cashGameRoomModel, null, SelectedRoomType.CASH_GAME, false);
                });
        }
    }



    private void onPlayClicked(CashGameRoomModel cashGameRoomModel, TournamentRoomModel tournamentRoomModel, SelectedRoomType selectedRoomType, bool isGoldsRequired)
    {
        EffectsUpdates.BroadcastButtonClickSound();
        SelectedRoomInfoModel selectedRoomInfoModel = new SelectedRoomInfoModel();
        selectedRoomInfoModel.selectedRoomType = selectedRoomType;
        selectedRoomInfoModel.cashGameRoomModel = cashGameRoomModel;
        selectedRoomInfoModel.tournamentRoomModel = tournamentRoomModel;
        // Stored on the main model before the popup is shown.
        MainUpdates.instance.mainModel.selectedRoomInfoModel = selectedRoomInfoModel;
        PopUpUpdates.BroadcastShowSelectedRoomInfoView(selectedRoomInfoModel);

        switch (selectedRoomType)
        {
            case SelectedRoomType.CASH_GAME:
                // Cash games pass minBuyIn as the buy-in; 1f is the delay in seconds before
                // leaving the lobby.
                StartCoroutine(GoToGameplay(cashGameRoomModel.roomId, cashGameRoomModel.maxPlayersCount, cashGameRoomModel.minBuyIn, selectedRoomType, 1f));
                break;
            case SelectedRoomType.TOURNAMENT:
                {
                    StartCoroutine(GoToGameplay(tournamentRoomModel.roomId, tournamentRoomModel.maxPlayersCount, tournamentRoomModel.buyIn, selectedRoomType, 1f));
                }
                break;
        }
    }


    private IEnumerator GoToGameplay(string roomId, long? maxPlayersCount, long? minBuyIn, SelectedRoomType selectedRoomType, float delay)
    {
        // Waits the given delay, so the popup stays on screen that long before the scene changes.
        yield return new WaitForSeconds(delay);
        MainModel mainModel = MainUpdates.instance.mainModel;
        SelectedRoomModel selectedRoomModel = new SelectedRoomModel(roomId, null, maxPlayersCount, minBuyIn, selectedRoomType);
        // Written to the main model just before SceneManager.LoadScene, so anything that reads it
        // after the load sees this room.
        mainModel.selectedRoomModel = selectedRoomModel;
        SceneManager.LoadScene("Gameplay");
        // Also stops any other GoToGameplay still waiting, such as one from a second click during
        // the delay, so the scene load runs once.
        StopAllCoroutines();
    }

    private void RenderTextView(Text text, string message)
    {
        try
        {
            TextView.Render(text, message);
        }
        catch (NullTextLabelException) { }
    }

    private void BroadcastRecommededChipsIAPs(long? buyIn)
    {
        try
        {
            MainModel mainModel = MainUpdates.instance.mainModel;
            UserProfile userProfile = mainModel.userProfile;
            // Offers are filtered by the shortfall: a buy-in of 1000 with 400 chips asks for packs
            // above 600.
            List<IAPModel> iapModels = mainModel.iapsModel.getIAPsWithChipsGreaterThanValue(buyIn.Value - userProfile.chips.Value);
            // A null chip balance or buy-in throws on .Value and is swallowed, so no popup
            // appears.
            PopUpUpdates.BroadcastShowNotEnoughChipsToJoinView(new NotEnoughsAmountToJoinRoom(userProfile.chips.Value,
                                                                                                buyIn.Value,
                                                                                                iapModels,
                                                                                                NotEnoughsAmountToJoinRoom.IAPType.CHIPS_IAP,
                                                                                                NotEnoughsAmountToJoinRoom.NotEnoughScreenType.NOT_ENOUGH_FOR_ROOM_ENTRY));
        }
        catch { }
    }

    private void BroadcastRecommededGoldsIAPs(long? goldsRequired)
    {
        try
        {
            MainModel mainModel = MainUpdates.instance.mainModel;
            UserProfile userProfile = mainModel.userProfile;
            // Same shortfall logic for golds: 5 required with 3 held asks for packs above 2. It
            // reuses the not-enough-chips popup broadcast, with the GOLDS_IAP type.
            List<IAPModel> iapModels = mainModel.iapsModel.getIAPsWithGoldsGreaterThanValue(goldsRequired.Value - userProfile.golds.Value);
            PopUpUpdates.BroadcastShowNotEnoughChipsToJoinView(new NotEnoughsAmountToJoinRoom(userProfile.golds.Value,
                                                                                                goldsRequired.Value,
                                                                                                iapModels,
                                                                                                NotEnoughsAmountToJoinRoom.IAPType.GOLDS_IAP,
                                                                                                NotEnoughsAmountToJoinRoom.NotEnoughScreenType.NOT_ENOUGH_FOR_ROOM_ENTRY));
        }
        catch { }
    }

    private bool hasEnoughChipsToJoin(long? chipsRequired)
    {
        try
        {
            MainModel mainModel = MainUpdates.instance.mainModel;
            UserProfile userProfile = mainModel.userProfile;

            // An unknown chip balance counts as not enough. A null requirement throws on .Value
            // and lands in the catch, which also returns false.
            if (userProfile.chips == null) return false;

            if (userProfile.chips != null && userProfile.chips >= chipsRequired.Value) return true;

            return false;

        }
        catch
        {
            return false;
        }
    }

    private bool hasEnoughGoldsToJoin(long? goldsRequired)
    {
        try
        {
            MainModel mainModel = MainUpdates.instance.mainModel;
            UserProfile userProfile = mainModel.userProfile;

            if (userProfile.golds == null) return false;

            // Unlike chips, a null golds requirement means none are needed and passes, but only
            // after a null gold balance has already returned false.
            if (goldsRequired == null || (goldsRequired != null && userProfile.golds >= goldsRequired.Value)) return true;

            return false;
        }
        catch
        {
            return false;
        }
    }

}
