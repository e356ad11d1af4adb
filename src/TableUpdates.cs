/*
 * Drives the gameplay table scene: it gets the player into a sub-room, turns server replies into
 * table states and reacts to pause, reconnect and purchase events. Awake seeds a SubRoomStateQueue
 * with a joining state and wraps the TableChannelUpdates and TableChannelIAPUpdates handlers in
 * delegates, which OnEnable subscribes through PubSub and OnDisable unsubscribes. joinSubRoom
 * either opens the stored sub-room id or asks for a list of sub-rooms. joinFirstSubRoomInList then
 * takes ids from that list one at a time and asks for a new list when none are left. Server
 * handlers push states into the queue, and Update renders one of them whenever the table view and
 * dealer are idle. Callbacks that set hasNetworkReconnected or joinNewRooms leave the actual work
 * to the next Update.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine.SceneManagement;

/// <summary>
/// Awake writes each new component into the static instance field, so TableUpdates.instance refers
/// to the most recently awakened table.
/// </summary>
public class TableUpdates : MonoBehaviour {

	//Data Objects
	public static TableUpdates instance;

	//Components
	public TableView tableView;
	/// <summary>
	/// Its isTournamentWonorOverPanel flag decides whether joinSubRoom opens a room, whether
	/// CheckToFetchGameplayState asks for state and whether CheckToClearState resets the table.
	/// </summary>
	public TournamentOverView tournamentOverView;

	//Delegates
	ServerChannelEventDelegate serverChannelEventDelegate;
	/// <summary>
	/// These delegates are created once in Awake and kept in fields, so OnDisable unsubscribes the
	/// same objects that OnEnable subscribed.
	/// </summary>
	IAPServerPurchaseDelegate iapServerPurchaseDelegate;
	NetworkConnectionDelegate networkConnectionDelegate;
	TableChannelUpdates tableChannelUpdates;
	TableChannelIAPUpdates tableChannelIAPUpdates;

	//Sub Room State Queue:
	SubRoomStateQueue subRoomStateQueue;

	/// <summary>
	/// Starts true and becomes false after a successful tournament join; from then on, join errors
	/// and list timeouts no longer fall back to another sub-room.
	/// </summary>
	bool canTryToJoinOtherRooms = true;

	/// <summary>
	/// Sub-room ids still to try, taken from the front by joinFirstSubRoomInList; it is null until
	/// a list reply arrives and is set back to null by playAgainClicked.
	/// </summary>
	List<string> subRoomList;
	/// <summary>
	/// Set by onNetworkConnected; Update acts on it and clears it, so the rejoin runs inside the
	/// frame loop.
	/// </summary>
	bool hasNetworkReconnected = false;

	//IAP
	public bool isInPurchase;

	/// <summary>
	/// Set when handJoinError switches rooms; the next Update hides the tournament panel's active
	/// objects and clears it.
	/// </summary>
	bool joinNewRooms = false;

	void Awake(){

		// Stops the device screen from dimming while the table is open.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		GAUpdates.BroadcastScreen ("GAMEPLAY_SCREEN");
		instance = this;
		// The queue starts with a joining placeholder sized to the room's player count, so the
		// table has something to render before any server reply.
		subRoomStateQueue = new SubRoomStateQueue (TableJoiningState.get(TableSelectedRoomUpdates.getMaxPlayersInRoom()));

		tableChannelUpdates = new TableChannelUpdates (this);
		serverChannelEventDelegate = new ServerChannelEventDelegate (tableChannelUpdates.onUpdate);


		tableChannelIAPUpdates = new TableChannelIAPUpdates (this);
		iapServerPurchaseDelegate = new IAPServerPurchaseDelegate (tableChannelIAPUpdates.onIAPServerPurchase);
	}

	void OnEnable(){
		// Subscriptions are made on every enable and removed in OnDisable, so a disabled table
		// ignores server events.
		PubSub.Subscribe(PubSubSubscriptionsType.SERVER_CHANNEL_EVENT, serverChannelEventDelegate);
		PubSub.Subscribe (PubSubSubscriptionsType.IAP_PURCHASE_SERVER_EVENT, iapServerPurchaseDelegate);
		// When the IAP service finishes initialising, a pending chip purchase reopens the
		// not-enough-chips offer.
		UnityIAPManager.onIAPInitializationComplete += onIAPInitializationComplete;
		UnityIAPManager.onIAPInitializationFailed += onIAPInitializationFailed;

		// Quick play shows the selected-room popup once; the flag is then cleared so later enables
		// skip it, and joinSubRoom runs either way.
		if (MainUpdates.instance.mainModel.isQuickPlay) {
			launchJoinSubRoomInitially ();
			MainUpdates.instance.mainModel.isQuickPlay = false;
		}

		joinSubRoom ();
	}


	void launchJoinSubRoomInitially(){
		SelectedRoomInfoModel selectedRoomInfo = MainUpdates.instance.mainModel.selectedRoomInfoModel;
		PopUpUpdates.BroadcastShowSelectedRoomInfoView (selectedRoomInfo);
	}


	void OnApplicationPause(bool paused){
		if (paused) {
			// Pausing cancels every pending Invoke on this component, including a
			// CheckToClearState that has not run yet, and holds the queue.
			CancelInvoke ();
			subRoomStateQueue.pause ();
			if (tableView != null) {
				tableView.onGameplayPauseMessage ();
			}

		} else {
			tableView.BroadcastGameplayJoiningBack ();
			subRoomStateQueue.resume ();
			// Invoke finds the method by its name string, so renaming CheckToClearState would
			// silently stop this delayed check.
			Invoke ("CheckToClearState",1f);
		}
	}

	public void CheckToClearState()
	{
		Debug.Log ("Check to clear State");
		if(tournamentOverView.isTournamentWonorOverPanel) {
			Debug.Log("Tournament is over clearing state");
		}
		// If the tournament-over panel is showing, the table is reset to the joining placeholder.
		if (tournamentOverView.isTournamentWonorOverPanel) {
			queueClearState ();
		}
	}

	public void CheckToFetchGameplayState()
	{
		if (!tournamentOverView.isTournamentWonorOverPanel && !NetworkManager.instance.isDisconnected) {
			getGameplayState ();
		}
	}

	void Update(){
		// Only one state is rendered per frame, and only when no render or card deal is running,
		// so states play in order without overlapping; a null from dequeueState means nothing is
		// waiting.
		if (!tableView.isRenderingTable && !DealerGirlView.instance.dealingCards ()) {
			SubRoomState subRoomState = subRoomStateQueue.dequeueState ();
			SelectedRoomType roomType = TableSelectedRoomUpdates.getRoomType ();
			int maxPlayersInRoom = TableSelectedRoomUpdates.getMaxPlayersInRoom ();
			if (subRoomState != null) {
				tableView.renderTable (subRoomState, roomType, maxPlayersInRoom);
			}
		}


		// After a reconnect, the queue is told first, then the player sees a message, and then a
		// fresh join is started.
		if (hasNetworkReconnected) {
			subRoomStateQueue.networkConnected ();
			if (tableView != null) {
				tableView.onNetworkReconnectedMessage ();
			}
			joinSubRoom ();
			hasNetworkReconnected = false;
		}


		if (joinNewRooms) {
			// GetComponentsInChildren also returns the panel's own Transform and skips inactive
			// objects, so the panel root is hidden along with every active child.
			Transform[] childs = tournamentOverView.GetComponentsInChildren<Transform>();
			for (int i = 0; i < childs.Length; i++) {
				if (childs[i].gameObject.activeInHierarchy) {
					childs[i].gameObject.SetActive(false);
				}
			}
			joinNewRooms = false;
		}
	}

	public void onNetworkConnected(){
		hasNetworkReconnected = true;
	}

	public void joinSubRoom(){
		// Each join attempt shows the loader and sends a rebuy model with shouldEnable false.
		ProgressLoadingUpdates.BroadcastShowMessage ();
		PopUpUpdates.BroadcastShowRebuyView (new RebuyModel () {
			shouldEnable = false
		});

		if (TableSelectedRoomUpdates.hasSubRoomId ()) {
			string subRoomId = TableSelectedRoomUpdates.getSubRoomId ();
			// While the tournament-over panel is up, the stored room is not reopened and the
			// loader is simply hidden.
			if (!tournamentOverView.isTournamentWonorOverPanel) {
				openSubRoom (subRoomId);
			} 
			else {
				ProgressLoadingUpdates.BroadcastHideMessage ();
			}
		} else {
			fetchSubRoomList ();
		}
	}

	void openSubRoom(string subRoomId){
		ClientChannelEvent ccEvent = SubRoomChannel.open (subRoomId, false, TableSelectedRoomUpdates.getRoomType());
		// No success callback is passed; only failures come back here, through onSubRoomJoinError
		// and onSubRoomJoinTimeout.
		new SubRoomOpenApi ().openSubRoomChannel (ccEvent, null,onSubRoomJoinError, onSubRoomJoinTimeout);
	}

	public void joinOpenedSubRoom(){
		// Ignored while a chip purchase is pending, so the player is not seated before buying.
		if (!isInPurchase) {
			ProgressLoadingUpdates.BroadcastShowMessage ();
			SubRoomChannel.joinSubRoom (TableSelectedRoomUpdates.getSubRoomId (),TableSelectedRoomUpdates.getRoomType());
		}
	}

	public void joinOpenedSubRoomWithChips(long chips){
		// Unlike joinOpenedSubRoom, this is not gated by isInPurchase.
		ProgressLoadingUpdates.BroadcastShowMessage ();
		SubRoomChannel.joinSubRoomWithChips (TableSelectedRoomUpdates.getSubRoomId (),chips ,TableSelectedRoomUpdates.getRoomType());
	}

	public void getGameplayState(){
		ProgressLoadingUpdates.BroadcastShowMessage ();
		SubRoomChannel.getGameplayState (TableSelectedRoomUpdates.getSubRoomId (),TableSelectedRoomUpdates.getRoomType());
	}

	void fetchSubRoomList(){
		string roomId = TableSelectedRoomUpdates.getRoomId ();
		SelectedRoomType roomType = TableSelectedRoomUpdates.getRoomType ();
		// Only cash games and tournaments send a list request; any other room type sends nothing.
		if (roomType == SelectedRoomType.CASH_GAME) {
			UserUpdatesChannel.getSubRoomsList (roomId);
		} else if (roomType == SelectedRoomType.TOURNAMENT) {
			UserUpdatesChannel.getTournamentSubRoomList (roomId);
		}
	}
    
	public void onSubRoomsListReceived(ChannelResponse resp){
		SubRoomListModel subRooms = SubRoomListUpdates.updateSubRoomList (resp);
		// A null reply or null list triggers another fetch at once, and this repeats for every
		// such reply.
		if (subRooms == null || subRooms.getList () == null) {
			fetchSubRoomList ();
		} else {
			subRoomList = subRooms.getList ();
			joinFirstSubRoomInList();
		}
	}

	public void onSubRoomReceivedError(ChannelResponse resp){
		Debug.LogError ("Sub Room Received Error" + resp.data.ToString ());
		fetchSubRoomList ();
	}

	public void onSubRoomReceivedTimeout(ChannelResponse resp){
		Debug.Log ("Sub Room Received Timeout" + resp.data.ToString ());
		// Once a tournament join has succeeded, a list timeout does not start another search.
		if (canTryToJoinOtherRooms) {
			fetchSubRoomList ();
		}
	}
    
	public void onSubRoomJoin(ChannelResponse resp){
		Debug.Log ("On Sub Room Join: " + resp.data.ToString ());
		JObject jsonObj = resp.data;
		bool success = (bool)jsonObj ["success"];
		// A failed join is parsed into an error type for handJoinError; if the reply cannot be
		// parsed, the whole join starts over.
		if (success == false) {
			try {
				string resString = resp.data ["response"].ToString ();
				ChannelResponseErrors res = JsonConvert.DeserializeObject<ChannelResponseErrors> (resString);
				string errorType = res.getErrorType ();
				handJoinError (errorType);
			} catch {
				Debug.LogError ("Invalid Sub Room Join Reply: " + resp.data.ToString ());
				joinSubRoom ();
			}
		} else if(TableSelectedRoomUpdates.getRoomType () == SelectedRoomType.TOURNAMENT) {
			Debug.Log ("Successfull SubRoom Join");
			canTryToJoinOtherRooms = false;
		}
	}

	void handJoinError(string errorType){
		// Error strings are compared exactly: not enough chips marks a purchase, an already-joined
		// user is ignored, and any other error leaves the current room and tries the next id.
		if (errorType == "NOT_ENOUGH_CHIPS_TO_PLAY") {
			onNotEnoughChips ();
		} else if (errorType == "USER_ALREADY_JOINED") {
		} else {
			if(canTryToJoinOtherRooms) {
				joinNewRooms = true;
				leaveSubRoom ();
				joinFirstSubRoomInList ();
			}
		}

	}

	public void onSubRoomJoinError(ChannelResponse resp){
		Debug.LogError ("Sub Room Join Error " + resp.data.ToString ());
		string subRoomId = TableSelectedRoomUpdates.getSubRoomId ();
		SelectedRoomType roomType = TableSelectedRoomUpdates.getRoomType ();
		// A tournament with a known id is treated as gone: the table resets and a not-exists popup
		// is shown. Any other case moves on to the next listed sub-room.
		if (string.IsNullOrEmpty (subRoomId) == false && roomType == SelectedRoomType.TOURNAMENT) {
			ProgressLoadingUpdates.BroadcastHideMessage ();
			queueClearState ();
			PopUpUpdates.BroadcastShowTournamentDoesnotExistsView ();
		}else{
			joinFirstSubRoomInList();
		}
	}

	void queueClearState(){
		// A fresh joining state sized to the room, used to wipe the rendered table.
		SubRoomState clearSubRoomState = TableJoiningState.get (TableSelectedRoomUpdates.getMaxPlayersInRoom ());
		subRoomStateQueue.queue (clearSubRoomState);
	}

	public void onSubRoomJoinTimeout(ChannelResponse resp){
		Debug.Log ("Sub Room Join Timeout " + resp.data.ToString ());
		joinSubRoom ();
	}

	void joinFirstSubRoomInList (){
		ProgressLoadingUpdates.BroadcastShowMessage ();
		try{
			// The list is consumed from the front. For example, with [a, b] the first call joins a
			// and leaves [b], the next joins b and leaves [], and the third throws, which is
			// caught and starts a new fetch. A null list ends the same way.
			string subRoomId = subRoomList[0];
			TableSelectedRoomUpdates.updateSubRoomId (subRoomId);
			subRoomList.RemoveAt (0);
			joinSubRoom ();
		}catch{
			fetchSubRoomList ();
		}
	}

	public void onNotEnoughChips(){
		// Only marks the purchase; the offer popup comes from onIAPInitializationComplete.
		isInPurchase = true;
	}

	public void onGameplayUpdateState(ChannelResponse resp, ServerChannelEventType eventType)
	{
		ProgressLoadingUpdates.BroadcastHideMessage ();
		// Gameplay updates go through the queue rather than straight to the view, so Update
		// renders them in arrival order.
		subRoomStateQueue.queueState (resp, eventType);
	}

	public void onGameplayTimedout(ChannelResponse response){
		JObject jsonObj = response.data;
		bool success = (bool)jsonObj ["success"];
		if (success) {
			try {
				string resString = response.data ["response"].ToString ();
				GameplayTimedoutState res = JsonConvert.DeserializeObject<GameplayTimedoutState> (resString);
				if (res.userIds != null) {
					string userId = MainUpdates.instance.mainModel.userProfile.userId;
					// The timeout message is shown only when this user's id is listed among the
					// timed-out users.
					if (res.userIds.Contains (userId) && tableView != null) {
						tableView.onGameplayTimedoutMessage ();
					}
				}
			}catch(System.Exception e){
				Debug.LogError ("Error in sub room gameplay timeout state: " + e);
			}
		}
	}

	public void OnChatMessage(ChannelResponse response){
		JObject jsonObj = response.data;
		bool success = (bool)jsonObj ["success"];
		if (success) {
			try {
				string resString = response.data ["response"].ToString ();
				ServerChat res = JsonConvert.DeserializeObject<ServerChat> (resString);
				if (tableView != null) {
					// Chat is forwarded only once the queue knows the chair count, and it is
					// stamped with this player's chair index and that count before reaching the
					// view. The emoji, tip and gift handlers below follow the same pattern.
					if (subRoomStateQueue.totalChairs().HasValue) {
						res.myChairIndex = subRoomStateQueue.fetchMyChairIndex ();
						res.totalChairs = subRoomStateQueue.totalChairs ().Value;
						tableView.onChatMessage (res);
					}
				}
			}catch(System.Exception e){
				Debug.LogError ("Error in sub room gameplay chat state: " + e);
			}
		}
	}

	public void onEmojiMessage(ChannelResponse response){
		JObject jsonObj = response.data;
		bool success = (bool)jsonObj ["success"];
		if (success) {
			try {
				string resString = response.data ["response"].ToString ();
				ServerEmojiMessage res = JsonConvert.DeserializeObject<ServerEmojiMessage> (resString);
				if (tableView != null) {
					if (subRoomStateQueue.totalChairs().HasValue) {
						res.myChairIndex = subRoomStateQueue.fetchMyChairIndex ();
						res.totalChairs = subRoomStateQueue.totalChairs ().Value;
						tableView.onEmojiMessage (res);
					}
				}
			}catch(System.Exception e){
				Debug.LogError ("Error in sub room gameplay chat state: " + e);
			}
		}
	}

	public void OnTipDealerMessage(ChannelResponse response){
		JObject jsonObj = response.data;
		bool success = (bool)jsonObj ["success"];
		if (success) {
			try {
				string resString = response.data ["response"].ToString ();
				TipDealerMessage res = JsonConvert.DeserializeObject<TipDealerMessage> (resString);
				if (tableView != null) {
					if (subRoomStateQueue.totalChairs().HasValue) {
						res.myChairIndex = subRoomStateQueue.fetchMyChairIndex ();
						res.totalChairs = subRoomStateQueue.totalChairs ().Value;
						tableView.onTipDealerMessage (res);
					}
				}
			}catch(System.Exception e){
				Debug.LogError ("Error in sub room gameplay tip dealer state: " + e);
			}
		}
	}

	public void OnGiftRecieved(ChannelResponse response){
		JObject jsonObj = response.data;
		bool success = (bool)jsonObj ["success"];
		if (success) {
			try {
				string resString = response.data ["response"].ToString ();
				GiftRecievedMessage res = JsonConvert.DeserializeObject<GiftRecievedMessage> (resString);
				if (tableView != null) {
					if (subRoomStateQueue.totalChairs().HasValue) {
						res.myChairIndex = subRoomStateQueue.fetchMyChairIndex ();
						res.totalChairs = subRoomStateQueue.totalChairs ().Value;
						tableView.onGiftRecievedMessage (res);
					}
				}
			}catch(System.Exception e){
				Debug.LogError ("Error in sub room gameplay gift received state: " + e);
			}
		}
	}
		
	public void OnBlindsChange(ChannelResponse res) {
		Debug.Log ("Blinds Change Message " + res.data.ToString ());
		JObject jsonObj = res.data;
		bool success = (bool)jsonObj ["success"];
		if (success) {
			try {
				string resString = res.data ["response"].ToString ();   
				BlindsChangeModel blindsChange = JsonConvert.DeserializeObject<BlindsChangeModel> (resString);
				PopUpUpdates.BroadcastShowBlindsChange (blindsChange);
			} catch {
				Debug.LogError ("Invalid Blinds Change Message JSON: " + res.data.ToString ());
			}
		}
	}

	public void onRebuyMessage(ChannelResponse res){
		JObject jsonObj = res.data;
		bool success = (bool)jsonObj ["success"];
		if (success) {
			try {
				string resString = res.data ["response"].ToString ();
				RebuyDataModel rebuyDataModel = JsonConvert.DeserializeObject<RebuyDataModel> (resString);
				string userId = MainUpdates.instance.mainModel.userProfile.userId;
				RebuyModel rebuyModel = rebuyDataModel.rebuyData;
				rebuyModel.shouldEnable = true;
				// Rebuy broadcasts go to every seat; only the one addressed to this user opens the
				// popup, with shouldEnable set to true.
				if (userId == rebuyDataModel.userId) {
					PopUpUpdates.BroadcastShowRebuyView (rebuyModel);
				}
			} catch {
				Debug.LogError ("Invalid Rebuy Message JSON: " + res.data.ToString ());
			}
		}
	}

	public void onUserGameWon(ChannelResponse res){
		ProgressLoadingUpdates.BroadcastHideMessage ();
		Debug.Log ("User Won the game " + res.data.ToString ());
		JObject jsonObj = res.data;
		bool success = (bool)jsonObj ["success"];
		if (success) {
			try {
				string resString = res.data ["response"].ToString ();
				UserGameWonModel userGameWon = JsonConvert.DeserializeObject<UserGameWonModel> (resString);
				MainModel mainModel = MainUpdates.instance.mainModel;
				if (mainModel != null && mainModel.userProfile != null && mainModel.userProfile.userId == userGameWon.userId) {
					// For this user, the win state is queued before a clear state, so the table
					// resets only after the win has been rendered.
					subRoomStateQueue.queueState (res, ServerChannelEventType.GameplayUserWon);
					queueClearState ();
					PopUpUpdates.BroadcastShowUserGameWonView (userGameWon);
				}
			} catch {
				Debug.LogError ("Invalid User Game Won Message JSON: " + res.data.ToString ());
			}
		}
	}

	public void onUserGameLost(ChannelResponse res){
		ProgressLoadingUpdates.BroadcastHideMessage ();
		Debug.Log ("User Lost the game " + res.data.ToString ());
		JObject jsonObj = res.data;
		bool success = (bool)jsonObj ["success"];
		if (success) {
			try {
				string resString = res.data ["response"].ToString ();
				UserGameLostModel userGameLost = JsonConvert.DeserializeObject<UserGameLostModel> (resString);
				MainModel mainModel = MainUpdates.instance.mainModel;
				if (mainModel != null && mainModel.userProfile != null && mainModel.userProfile.userId == userGameLost.userId) {
					// Unlike a win, a loss queues no clear state.
					subRoomStateQueue.queueState (res, ServerChannelEventType.GameplayUserLost);
					PopUpUpdates.BroadcastShowUserGameLostView (userGameLost);
				}
			} catch {
				Debug.LogError ("Invalid User Game Lost Message JSON: " + res.data.ToString ());
			}
		}
	}

	public void onTournamentOver(ChannelResponse res){
		ProgressLoadingUpdates.BroadcastHideMessage ();
		Debug.Log ("Tournament Over " + res.data.ToString ());
		JObject jsonObj = res.data;
		bool success = (bool)jsonObj ["success"];
		if (success) {
			try {
				if (tableView != null) {
					tableView.onTournamentOver ();
				}
				// The joining state goes in before the tournament-over state, so the table is
				// wiped first and the over state is rendered on top.
				subRoomStateQueue.queue (TableJoiningState.get (TableSelectedRoomUpdates.getMaxPlayersInRoom ()));
				string resString = res.data ["response"].ToString ();
				TournamentOverMessageModel tournamentOver = JsonConvert.DeserializeObject<TournamentOverMessageModel> (resString);
				subRoomStateQueue.queueState (res, ServerChannelEventType.GameplayTournamentOver);
				PopUpUpdates.BroadcastShowTournamentOverView (tournamentOver);
			} catch {
				Debug.LogError ("Invalid User Game Won Message JSON: " + res.data.ToString ());
			}
		}
	}

	public void OnBigBlindBet(ChannelResponse res)
	{
		Debug.Log("Big Blind Bet " + res.data.ToString());
		JObject jsonObj = res.data;
		bool success = (bool)jsonObj["success"];
		if (success)
		{
			// Hole cards are requested only when the queue reports they are needed.
			bool shouldFetchHoleCards = subRoomStateQueue.shouldFetchHoleCards();
			if (shouldFetchHoleCards)
			{
				SubRoomChannel.getHoleCards(TableSelectedRoomUpdates.getSubRoomId(), TableSelectedRoomUpdates.getRoomType());
			}
		}
	}

	public void exitToLobby(){
		MainUpdates.instance.mainModel.isLobbyView = true;
		// The lobby flag is set before the Home scene loads.
		leaveSubRoom ();
		EffectsUpdates.BroadcastButtonClickSound ();
		ProgressLoadingUpdates.BroadcastHideMessage ();
		SceneManager.LoadScene ("Home");
	}
    
	public void playAgainClicked(){
		leaveSubRoom ();
		EffectsUpdates.BroadcastButtonClickSound ();
		ProgressLoadingUpdates.BroadcastHideMessage ();
		// The stored sub-room id and the pending list are cleared before the Gameplay scene
		// reloads for a new match.
		TableSelectedRoomUpdates.updateSubRoomId (null);
		subRoomList = null;
        tableView.Reset();
		SceneManager.LoadScene ("Gameplay");
	}

	void leaveSubRoom(){
		// Calls leaveTable before leave, both for the current sub-room id.
		SubRoomChannel.leaveTable (TableSelectedRoomUpdates.getSubRoomId (), TableSelectedRoomUpdates.getRoomType());
		SubRoomChannel.leave (TableSelectedRoomUpdates.getSubRoomId (), TableSelectedRoomUpdates.getRoomType());
	}

	public void BroadcastNotEnoughChips(){
		MainModel model = MainUpdates.instance.mainModel;
		try {
			long minBuyIn = TableSelectedRoomUpdates.getMinBuyIn ();
			List<IAPModel> iaps = model.iapsModel.getIAPsWithChipsGreaterThanValue (minBuyIn);
			// A player with no chip value is treated as holding 0. Offers are limited to IAP packs
			// above the minimum buy-in, and any failure is only logged.
			long myChips = model.userProfile.chips.HasValue ? model.userProfile.chips.Value : 0;
			NotEnoughsAmountToJoinRoom notEnoughsAmountToJoinRoom = new NotEnoughsAmountToJoinRoom (myChips, minBuyIn, iaps, NotEnoughsAmountToJoinRoom.IAPType.CHIPS_IAP, NotEnoughsAmountToJoinRoom.NotEnoughScreenType.NOT_ENOUGH_FOR_GAMEPLAY_REBUY);
			PopUpUpdates.BroadcastShowNotEnoughChipsToJoinView (notEnoughsAmountToJoinRoom);
		} catch (System.Exception e) {
			Debug.Log ("Error in BroadcastNotEnoughChips : " + e.ToString ());
		}
	}

	void OnDisable(){
		PubSub.Unsubscribe(PubSubSubscriptionsType.SERVER_CHANNEL_EVENT, serverChannelEventDelegate);
		PubSub.Unsubscribe (PubSubSubscriptionsType.IAP_PURCHASE_SERVER_EVENT, iapServerPurchaseDelegate);
		PubSub.Unsubscribe (PubSubSubscriptionsType.NETWORK_CONNECTION, networkConnectionDelegate);

		UnityIAPManager.onIAPInitializationComplete -= onIAPInitializationComplete;
		UnityIAPManager.onIAPInitializationFailed -= onIAPInitializationFailed;
	}

	//don't remove
	public void InvokeExitToLobbyOnClick() {
		// Runs the exit button's onClick listeners the way a real click would, instead of calling
		// exitToLobby directly.
		tableView.exitToLobbyButton.onClick.Invoke ();
	}

	public void resetPotValue()
	{
		// A locally built ChannelResponse with empty data is queued as ResetPotChips, so the pot
		// reset renders in order with server states.
		subRoomStateQueue.queueState (new ChannelResponse ("subroomchannel", "gameplay:reset_potvalue", new JObject ()), ServerChannelEventType.ResetPotChips);
	}

	public void onIAPInitializationComplete(){
		if (isInPurchase) {
			BroadcastNotEnoughChips ();
		}
	}

	public void onIAPInitializationFailed(){
		// If IAP initialisation fails, the player is sent back to the Home scene.
		SceneManager.LoadScene ("Home"); 
	}
}
