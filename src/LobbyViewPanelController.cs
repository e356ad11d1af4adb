/*
 * Drives the lobby from three PubSub topics: server channel replies, games-list updates and lobby
 * item clicks. A click that arrives before any games are loaded is stored, then replayed once by
 * onGamesUpdate. Quick play first checks chips against the cheapest fast room, then asks the
 * server for a best room. The reply fills the selected room in the main model and raises
 * shouldGoToGameplay, which Update turns into a load of the Gameplay scene. A shortfall in chips
 * or golds shows a purchase popup instead of joining.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

public class LobbyViewPanelController : MonoBehaviour {
    public LobbyRoomsView lobbyRoomsView;
	public LobbyPanelAnimator lobbyPanelAnimator;
    private GamesDelegate gamesDelegate;
    private LobbyViewItemClickDelegate lobbyViewItemClickDelegate;

    /// <summary>
    /// The one pending click kept while games are missing; a newer click overwrites it.
    /// </summary>
    private LobbyViewItemClickModel lastLobbyItemClickModel;
    private ServerChannelEventDelegate serverChannelEventDelegate;
    /// <summary>
    /// Set by the best-room handlers and consumed by Update, so the scene change happens from
    /// Update and not inside the message handler.
    /// </summary>
    private bool shouldGoToGameplay;

    void Awake() {
        // The rooms view starts disabled and is shown only after a tournament or cash-game click
        // renders rooms.
        lobbyRoomsView.disable();
    }
	
	void Update() {
        // The flag is cleared right after the call, so each successful selection loads the scene
        // once.
        if (shouldGoToGameplay) {
            GoToGameplay();
            shouldGoToGameplay = false;
        }
	}

    void OnEnable()
    {
        // Each delegate is kept in a field so that OnDisable can unsubscribe the same instance it
        // subscribed.
        serverChannelEventDelegate = new ServerChannelEventDelegate(onServerChannelMessage);
        PubSub.Subscribe(PubSubSubscriptionsType.SERVER_CHANNEL_EVENT, serverChannelEventDelegate);
        gamesDelegate = new GamesDelegate(onGamesUpdate);
        PubSub.Subscribe(PubSubSubscriptionsType.GAMES, gamesDelegate);
		lobbyViewItemClickDelegate = new LobbyViewItemClickDelegate(onLobbyItemClicked);
        PubSub.Subscribe(PubSubSubscriptionsType.LOBBY_ITEM_CLICK, lobbyViewItemClickDelegate);
    }
    void OnDisable()
    {
        PubSub.Unsubscribe(PubSubSubscriptionsType.GAMES, gamesDelegate);
        PubSub.Unsubscribe(PubSubSubscriptionsType.LOBBY_ITEM_CLICK, lobbyViewItemClickDelegate);
        PubSub.Unsubscribe(PubSubSubscriptionsType.SERVER_CHANNEL_EVENT, serverChannelEventDelegate);
    }

    private void onServerChannelMessage(ServerChannelEvent response)
    {
        // The progress indicator is hidden for every server channel event, including event types
        // this method otherwise ignores.
        ProgressLoadingUpdates.BroadcastHideMessage();
        ChannelResponse resp = (ChannelResponse) response.data;
        if (response.eventType == ServerChannelEventType.tournamentGamePlayBestRoomReply)
        {
            JObject json = resp.data;
            bool success = (bool)json["success"];
            if (success)
            {
                try
                {
                    // Only the "response" member is deserialized. A parse failure is logged, and
                    // no room is selected.
                    string jsonResponse = resp.data["response"].ToString();
                    TournamentBestRoomModel tournamentBestRoomModel = JsonConvert.DeserializeObject<TournamentBestRoomModel>(jsonResponse);
                    setSelectedRoomAsTournament(tournamentBestRoomModel.tournamentBestRoom);
                }
                catch
                {
                    Debug.LogError("Invalid Tournament Best Room JSON: " + resp.data.ToString());
                }
            }
        }
        else if (response.eventType == ServerChannelEventType.cashGamePlayBestRoomReply)
        {
            JObject json = resp.data;
            bool success = (bool)json["success"];
            if (success)
            {
                try
                {
                    string jsonResponse = resp.data["response"].ToString();
                    CashGameBestRoomModel cashGameBestRoomModel = JsonConvert.DeserializeObject<CashGameBestRoomModel>(jsonResponse);
                    setSelectedRoomAsCashGame(cashGameBestRoomModel.cashGameBestRoom);
                }
                catch
                {
                    Debug.LogError("Invalid Cash Game Best Room JSON: " + resp.data.ToString());
                }
            }
        }
    }
    
	public void onGamesUpdate(GamesModel gamesModel) {
		// Updates that still carry neither tournaments nor cash games are ignored, and any pending
		// click stays stored.
		if (!hasGames(gamesModel)) {
			return;
		}
        // A click stored by onLobbyItemClicked while games were missing is handled here once they
        // arrive.
        if (lastLobbyItemClickModel != null)
        {
            if (lastLobbyItemClickModel.type == LobbyViewItemClickType.TOURNAMENTS || lastLobbyItemClickModel.type == LobbyViewItemClickType.CASHGAMES)
            {
                lobbyRoomsView.renderRooms(lastLobbyItemClickModel);
				lobbyPanelAnimator.onSelectAnimateGamesRoomView();
            } 
            else if(lastLobbyItemClickModel.type == LobbyViewItemClickType.QUICKPLAY_CASH_GAMES || lastLobbyItemClickModel.type == LobbyViewItemClickType.QUICKPLAY_TOURNAMENTS) 
            {
                fetchQuickPlayRoom(lastLobbyItemClickModel.type, (string)lastLobbyItemClickModel.data);
            }
            // Cleared so that later games updates do not repeat the replay.
            lastLobbyItemClickModel = null;
        }
	}

	public void onLobbyItemClicked(LobbyViewItemClickModel lobbyItemClickModel){
        if (lobbyItemClickModel == null)
        {
            return;
        }
        // A back click is handled at once even without games, because it only plays the back
        // animation.
        if (!hasGames(MainUpdates.instance.mainModel.gamesModel) && lobbyItemClickModel.type != LobbyViewItemClickType.ROOMSBACKCLICKED)
        {
            lastLobbyItemClickModel = lobbyItemClickModel;
            return;
        }

		switch(lobbyItemClickModel.type) {
		case LobbyViewItemClickType.TOURNAMENTS:
		case LobbyViewItemClickType.CASHGAMES:
			lobbyRoomsView.renderRooms(lobbyItemClickModel);
			lobbyPanelAnimator.onSelectAnimateGamesRoomView();
			break;
        case LobbyViewItemClickType.QUICKPLAY_TOURNAMENTS:
        case LobbyViewItemClickType.QUICKPLAY_CASH_GAMES:
            fetchQuickPlayRoom(lobbyItemClickModel.type, (string) lobbyItemClickModel.data);
            break;
		case LobbyViewItemClickType.ROOMSBACKCLICKED:
			onBackClicked();
			break;
		default:
            break;
        }
	}

    /// <summary>
    /// The model starts empty (both parts null) until the games list arrives.
    /// </summary>
    static bool hasGames(GamesModel gamesModel) {
        return gamesModel != null && (gamesModel.tournaments != null || gamesModel.cashGames != null);
    }

    void onBackClicked() {
        lobbyPanelAnimator.onBackAnimateGamesRoomView();
    }

    /// <summary>
    /// Quick play checks chips against the cheapest fast room of the given game type before asking
    /// the server for a best room; if that check fails, a chip purchase is offered instead.
    /// </summary>
    void fetchQuickPlayRoom(LobbyViewItemClickType quickPlayRoomType, string gameType)
    {
        if (quickPlayRoomType == LobbyViewItemClickType.QUICKPLAY_TOURNAMENTS)
        {
            // Throws if the game type key is missing or no fast room exists; nothing here catches
            // it.
            long? buyIn = MainUpdates.instance.mainModel.gamesModel.tournaments.tournamentGames[gameType].firstRoom(fastSpeed: true).buyIn;
            // For example, a tournament with a buy-in of 500 and a player with 300 chips leads to
            // the chip purchase offer instead of a server request.
            if (hasEnoughChipsToJoin(buyIn))
            {
				ProgressLoadingUpdates.BroadcastShowMessage();
                // The progress indicator shown here is hidden when onServerChannelMessage receives
                // the reply.
                UserUpdatesChannel.getTournamentQuickPlayInfo();
            } 
            else
            {
                BroadcastRecommededChipsIAPs(buyIn);
            }
        }
        else if (quickPlayRoomType == LobbyViewItemClickType.QUICKPLAY_CASH_GAMES)
        {
            // Cash games compare chips against the room's minimum buy-in, not a fixed buy-in.
            long? minBuyIn = MainUpdates.instance.mainModel.gamesModel.cashGames.cashGames[gameType].firstRoom(fastSpeed: true).minBuyIn;
            if (hasEnoughChipsToJoin(minBuyIn))
            {
				ProgressLoadingUpdates.BroadcastShowMessage();
                UserUpdatesChannel.getCashGameQuickPlayInfo();
            } 
            else
            {
                BroadcastRecommededChipsIAPs(minBuyIn);
            }
        }
    }

    /// <summary>
    /// Both fetch callbacks only hide the progress indicator; the response is not read.
    /// </summary>
    void onFetchGamesSuccess(ChannelResponse resp) {
		ProgressLoadingUpdates.BroadcastHideMessage();
	}

    void onFetchGamesError(ChannelResponse resp) {
		ProgressLoadingUpdates.BroadcastHideMessage();
    }

    void setSelectedRoomAsTournament(TournamentRoomModel tournamentRoomModel)
	{
		try {
			// Chips are checked before golds, so a player short of both sees only the chips offer.
			if(!hasEnoughChipsToJoin(tournamentRoomModel.buyIn))
			{
				BroadcastRecommededChipsIAPs(tournamentRoomModel.buyIn);
				return;
			}
            if (!hasEnoughGoldsToJoin(tournamentRoomModel.goldsRequired))
            {
                BroadcastRecommededGoldsIAPs(tournamentRoomModel.goldsRequired);
                return;
            }
            MainModel mainModel = MainUpdates.instance.mainModel;
            SelectedRoomInfoModel selectedRoomInfoModel = new SelectedRoomInfoModel();
            // The tournament buy-in is stored as the room's entry amount, just as the minimum
            // buy-in is for cash games.
            SelectedRoomModel selectedRoomModel = new 
                SelectedRoomModel(tournamentRoomModel.roomId, 
                                  tournamentRoomModel.subRoomId, 
                                  tournamentRoomModel.maxPlayersCount, 
                                  tournamentRoomModel.buyIn, 
                                  SelectedRoomType.TOURNAMENT);
            
            
			selectedRoomInfoModel.selectedRoomType = SelectedRoomType.TOURNAMENT;
			// Exactly one room-specific model is kept: the cash-game one is nulled so the info
			// describes only the tournament.
			selectedRoomInfoModel.cashGameRoomModel = null;
			selectedRoomInfoModel.tournamentRoomModel = tournamentRoomModel;
			mainModel.selectedRoomModel = selectedRoomModel;
			mainModel.selectedRoomInfoModel = selectedRoomInfoModel;
            shouldGoToGameplay = true;
        } catch {

        }
    }

    void setSelectedRoomAsCashGame(CashGameRoomModel cashGameRoomModel)
    {
        try
        {
			// Cash games are checked for chips only; no golds requirement is applied.
			if(!hasEnoughChipsToJoin(cashGameRoomModel.minBuyIn))
			{
				BroadcastRecommededChipsIAPs(cashGameRoomModel.minBuyIn);
				return;
			}
            MainModel mainModel = MainUpdates.instance.mainModel;
            SelectedRoomInfoModel selectedRoomInfoModel = new SelectedRoomInfoModel();
            SelectedRoomModel selectedRoomModel = new
                SelectedRoomModel(cashGameRoomModel.roomId,
                                  cashGameRoomModel.subRoomId,
                                  cashGameRoomModel.maxPlayersCount,
                                  cashGameRoomModel.minBuyIn,
                                  SelectedRoomType.CASH_GAME);
            
            selectedRoomInfoModel.selectedRoomType = SelectedRoomType.CASH_GAME;
            selectedRoomInfoModel.cashGameRoomModel = cashGameRoomModel;
            selectedRoomInfoModel.tournamentRoomModel = null;
            mainModel.selectedRoomModel = selectedRoomModel;
            mainModel.selectedRoomInfoModel = selectedRoomInfoModel;
            shouldGoToGameplay = true;
        }
        catch {

        }
    }

    void GoToGameplay()
    {
        MainModel mainModel = MainUpdates.instance.mainModel;
        // The lobby flag is cleared and the room info popup is broadcast before the scene load
        // starts.
        mainModel.isLobbyView = false;
        PopUpUpdates.BroadcastShowSelectedRoomInfoView(mainModel.selectedRoomInfoModel);
        SceneManager.LoadScene("Gameplay");
    }

    bool hasEnoughGoldsToJoin(long? goldsRequired)
    {
        // Any exception, such as a missing profile, counts as not having enough golds.
        try {
            MainModel mainModel = MainUpdates.instance.mainModel;
            return mainModel.userProfile.hasEnoughGolds(goldsRequired);
        } 
        catch
        {
            return false;
        }
    }

    bool hasEnoughChipsToJoin(long? chipsRequired)
    {
        try
        {
            // As with golds, a failure while reading the profile counts as not enough chips.
            MainModel mainModel = MainUpdates.instance.mainModel;
            return mainModel.userProfile.hasEnoughChips(chipsRequired);
        }
        catch {
            return false;
        }
    }

	void BroadcastRecommededChipsIAPs(long? requiredChips)
	{
		try { 
			MainModel mainModel = MainUpdates.instance.mainModel;
			UserProfile userProfile = mainModel.userProfile;
			// Offers packs larger than the shortfall. For example, a requirement of 5000 with 1200
			// chips lists packs over 3800 chips. If either value is null, .Value throws, the catch
			// ends the method and no popup appears.
			List<IAPModel> recommendedIAPs = mainModel.iapsModel.getIAPsWithChipsGreaterThanValue(requiredChips.Value - userProfile.chips.Value);
			PopUpUpdates.BroadcastShowNotEnoughChipsToJoinView(new NotEnoughsAmountToJoinRoom(userProfile.chips.Value,
				requiredChips.Value, 
				recommendedIAPs,
				NotEnoughsAmountToJoinRoom.IAPType.CHIPS_IAP,
				NotEnoughsAmountToJoinRoom.NotEnoughScreenType.NOT_ENOUGH_FOR_ROOM_ENTRY));
			// The analytics event follows the popup and is sent on the chips path only.
			GAUpdates.BroadcastSlotMachineNotEnoughChips();
		} catch {

		}

	}
    void BroadcastRecommededGoldsIAPs(long? requiredGolds)
    {
        try
        {
            MainModel mainModel = MainUpdates.instance.mainModel;
            UserProfile userProfile = mainModel.userProfile;
            // Golds use the same shortfall rule. For example, 50 required with 20 owned lists
            // packs over 30 golds.
            List<IAPModel> recommendedIAPs = mainModel.iapsModel.getIAPsWithGoldsGreaterThanValue(requiredGolds.Value - userProfile.golds.Value);
            // The chips popup broadcast is reused; the GOLDS_IAP type tells it which currency to
            // show.
            PopUpUpdates.BroadcastShowNotEnoughChipsToJoinView(new NotEnoughsAmountToJoinRoom(userProfile.golds.Value,
                requiredGolds.Value,
                recommendedIAPs,
                NotEnoughsAmountToJoinRoom.IAPType.GOLDS_IAP, NotEnoughsAmountToJoinRoom.NotEnoughScreenType.NOT_ENOUGH_FOR_ROOM_ENTRY));

        }
        catch {

        }
    }
}
