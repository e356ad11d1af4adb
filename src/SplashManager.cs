/*
 * Controls the splash step. On enable, it subscribes to Branch deep links, initialises BranchIO,
 * wires up SplashConnectionManager and schedules the server connection one second later. A
 * cash-game invite link can store a room model from the link metadata. After the connection
 * callback fires, the next Update loads either the Gameplay scene with that room or the Home
 * scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class SplashManager : MonoBehaviour {

	public SplashConnectionManager splashConnectionManager;

	private BranchDeepLinkDelegate branchDeepLinkDelegate;

	private BestRoomReceivedModel branchBestRoomReceivedModel;

	private bool isConnectionSuccess = false;

	public SplashManager() {
	}

	void OnEnable() {
		branchDeepLinkDelegate = new BranchDeepLinkDelegate (onBranchDeepLinkReceived);
		PubSub.Subscribe (PubSubSubscriptionsType.BRANCH_DEEP_LINK, branchDeepLinkDelegate);
		BranchIO.instance.Init ();
		// Must run before the delayed ConnectToServer, because the connection manager calls back
		// through this reference.
		splashConnectionManager.Init (this);
		// Invoke finds the method by its name string, so ConnectToServer has to keep exactly that
		// name.
		Invoke ("ConnectToServer", 1f);
	}

	private void ConnectToServer() {
		splashConnectionManager.ConnectToServer ();
	}

	void OnDisable() {
		PubSub.Unsubscribe (PubSubSubscriptionsType.BRANCH_DEEP_LINK, branchDeepLinkDelegate);
	}

	public void onBranchDeepLinkReceived(BranchDeepLinkModel branchDeepLinkModel) {
		try{
			string branchDeepLinkIndentifier = branchDeepLinkModel.branchDeepLinkIdentifier;

			if (string.IsNullOrEmpty (branchDeepLinkIndentifier)) {
				return;
			}
			Debug.Log ("Branch Identifier is " + branchDeepLinkIndentifier);

			if (branchDeepLinkIndentifier==BranchLinkIndentifiers.inviteToCashGame) {

				string subRoomID = BranchUpdates.getLatestMetaValue ("subRoomID");
				string roomID = BranchUpdates.getLatestMetaValue ("roomID");
				// Parse throws on missing or non-numeric metadata. The bare catch below swallows
				// the exception, so the room model keeps whatever value it had before and no
				// Branch event is sent.
				long minBuyIn = long.Parse (BranchUpdates.getLatestMetaValue ("minBuyIn"));
				int maxPlayersCount = int.Parse (BranchUpdates.getLatestMetaValue ("maxPlayersCount"));

				branchBestRoomReceivedModel = new BestRoomReceivedModel (roomID, subRoomID, maxPlayersCount, minBuyIn);
					
				BranchEvent.sendEvent ("Joined Invited CashGame");
			} 
			else if (branchDeepLinkIndentifier == BranchLinkIndentifiers.facebookAppInvite) {
				BranchEvent.sendEvent ("Joined From FB Share");

			} 
			else if (branchDeepLinkIndentifier == BranchLinkIndentifiers.lobbyAppInvite) {
				BranchEvent.sendEvent ("Joined to Lobby");

			} 
			else {
				//Any other Branch URL
			}

		}catch{

		}
	}

	public void onConnectionDone() {
		isConnectionSuccess = true;
	}

	void Update() {
		if (!isConnectionSuccess)
			return;

		// This holds MainUpdates' isNewUser result. The invite path needs it to be false, so a new
		// user always goes to Home, even when a valid invite room is stored.
		bool isFacebookUserAlreadyLoggedIn = MainUpdates.instance.isNewUser ();
		if(branchBestRoomReceivedModel!=null && branchBestRoomReceivedModel.isValid() && !isFacebookUserAlreadyLoggedIn) {
			GAUpdates.BroadcastJoinedOnInvitationTableEvent ();
			//Load gameplay scene automatically here
			setSelectedRoomModel(branchBestRoomReceivedModel);

			StartCoroutine (LoadGameplayScene ());
		} else {
			DeltaDNAMAEvents.BroadcastJoinedGameNormallyWithoutInviteEvent ();
			StartCoroutine (LoadHomeScene ());
		}

		// Clearing the flag keeps the scene load from starting again on the next frame. Only a new
		// onConnectionDone call starts another one.
		isConnectionSuccess = false;
	}

	private void setSelectedRoomModel(BestRoomReceivedModel bestRoomReceivedModel) {

		MainModel mainModel = MainUpdates.instance.mainModel;
		SelectedRoomModel selectedRoomModel = new SelectedRoomModel (bestRoomReceivedModel.roomId, bestRoomReceivedModel.subRoomId, bestRoomReceivedModel.maxPlayersCount, bestRoomReceivedModel.minBuyIn, SelectedRoomType.CASH_GAME);
		mainModel.selectedRoomModel = selectedRoomModel;
	}

	IEnumerator LoadGameplayScene() {
		AsyncOperation async = SceneManager.LoadSceneAsync ("Gameplay");

		yield return async;
	}

	IEnumerator LoadHomeScene() {
		AsyncOperation async = SceneManager.LoadSceneAsync ("Home");

		yield return async;
	}
}
