/*
 * Renders one pooled friend or search-result row and handles its actions. renderFriendListItem
 * clears the row's button listeners and starts the avatar download. It then calls userOnlineStats,
 * which picks the buttons from the online flag, the list kind ("Search" or any other) and the
 * friendship status string. Add and cancel first ask the scroll view to re-render this row with
 * the new status, then send a channel request and show a loading message that the reply, error or
 * timeout callback hides. Join checks the player's chips and golds against the row's room, then
 * stores the chosen room in the shared main model and loads the Gameplay scene.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using Newtonsoft.Json.Linq;
using System;
using EasyMobile;
using Facebook.Unity;

public class FriendsListItemView : MonoBehaviour {

	public Image profilePic;
	public Sprite defaultProfilePic;
	public Text aliasName;
	public Text userLevel;
	public Color onlineStatusColor;
	public Color offlineStatusColor;
	public Color addStatusColor;
	public Button joinButton;
	public Button cancelButton;
	public Button inviteButton;
	public Image statusGlowIcon;
	public Sprite onlineGlowIcon;
	public Sprite offlineGlowIcon;
	public Text userStatusText;
	public Text joinButtonText;
	public Text inviteButtonText;
	public Text lastVisitedDate;
	public Text lastVisitedTime;

	/// <summary>
	/// Room the friend is in, taken from the model on each render. Null means there is nothing to
	/// join: the join text stays in the offline color and no join listener is added.
	/// </summary>
	private JoinRoomModel roomModel;
	/// <summary>
	/// Owning scroll view, set on every render. It is used to re-render this row with an updated
	/// friendship status after add or cancel.
	/// </summary>
	private FriendsListScrollView friendsListScrollView;

	/// <summary>
	/// Rows are pooled and reused, so all three listener lists are cleared first; otherwise a
	/// reused row would also fire handlers bound to an earlier user. The invite button is hidden
	/// here, and the status methods below only add invite listeners.
	/// </summary>
	public void renderFriendListItem(FriendListModel friendListModel, string listView, FriendsListScrollView friendsListScrollView) {
		this.friendsListScrollView = friendsListScrollView;
		this.gameObject.SetActive (true);
		this.inviteButton.onClick.RemoveAllListeners ();
		this.joinButton.onClick.RemoveAllListeners ();
		cancelButton.onClick.RemoveAllListeners ();
		this.inviteButton.gameObject.SetActive (false);
		this.roomModel = friendListModel.roomModel;
		// A null or empty URL skips the download and shows the default picture at once. Otherwise
		// the coroutine runs on this row, and onLoadComplete falls back to the default if it gets
		// a null sprite.
		if (!string.IsNullOrEmpty(friendListModel.profilePic)) {
			StartCoroutine (SpriteDownloader.instance.LoadSpriteFromURL (friendListModel.profilePic, this.onLoadComplete));
		} else {
			this.RenderImageView (this.profilePic, this.defaultProfilePic);
		}
		this.RenderTextView (this.aliasName, TruncateLongString.Format(friendListModel.aliasname, 8));
		// level is nullable; when it is missing, null is passed to the text renderer instead of a
		// placeholder.
		if (friendListModel.level != null) {
			this.RenderTextView (this.userLevel, friendListModel.level.Value.ToString ());
		} else {
			this.RenderTextView (this.userLevel, null);
		}
		this.userOnlineStats (friendListModel.onlineStatus, friendListModel.userId, friendListModel.isFriend, listView);
		// The last-visited labels are hidden for every row in both list kinds.
		lastVisitedDate.gameObject.SetActive (false);
		lastVisitedTime.gameObject.SetActive (false);
	}

	/// <summary>
	/// isFriend must be non-null in the Search view, since Equals is called on it. A status that
	/// matches none of the listed strings leaves the join and cancel buttons as the previous render
	/// left them.
	/// </summary>
	private void userOnlineStats(bool isOnline, string userId, string isFriend, string listView) {
		if (isOnline) {
			// In Search the status string picks one of three layouts: both_are_not_friends, cancel
			// and reject show ADD; pending shows the cancel button; accept shows Join. Online and
			// offline rows use the same mapping.
			if(listView.Equals("Search")) {
				if(isFriend.Equals("both_are_not_friends") || isFriend.Equals("cancel") || isFriend.Equals("reject")) {
					onEnableAddButton(userId, isFriend);
				} else if(isFriend.Equals("pending")) {
					onEnableCancelButton(userId, isFriend);
				} else if(isFriend.Equals("accept")) {
					onEnableJoinButton(userId, isFriend);
				}
			} else {
				// Outside Search every online row shows Join. Its color and listeners depend only
				// on whether the friend has a room.
				this.joinButton.gameObject.SetActive(true);
				cancelButton.gameObject.SetActive (false);
				joinButtonText.text = "Join";
				this.joinButtonText.color = this.onlineStatusColor;
				if (roomModel == null) {
					this.joinButtonText.color = this.offlineStatusColor;
				} else {
					this.joinButtonText.color = this.onlineStatusColor;
					// Join from the friends list goes straight to the room check, without the
					// status test that onJoinButtonClicked applies.
					this.joinButton.onClick.AddListener (() => {
						this.onFriendListJoinButtonClicked (userId);
					});
					this.inviteButton.onClick.AddListener (() => {
						this.onInviteButtonClicked (userId, isFriend);
					});
				}
			}
			this.RenderTextView (this.userStatusText, "ONLINE");
			this.statusGlowIcon.sprite = this.onlineGlowIcon;
			this.userStatusText.color = this.onlineStatusColor;
		} else {
			if(listView.Equals("Search")) {
				if(isFriend.Equals("both_are_not_friends") || isFriend.Equals("cancel") || isFriend.Equals("reject")) {
					onEnableAddButton(userId, isFriend);
				} else if(isFriend.Equals("pending")) {
					onEnableCancelButton(userId, isFriend);
				} else if(isFriend.Equals("accept")) {
					onEnableJoinButton(userId, isFriend);
				}
			} else {
				// Offline friends in the friends list get a Join button with no listener, because
				// the render cleared the listeners and this branch adds none.
				this.joinButton.gameObject.SetActive(true);
				cancelButton.gameObject.SetActive (false);
				joinButtonText.text = "Join";
				this.joinButtonText.color = this.offlineStatusColor;
			}
			this.inviteButtonText.color = this.offlineStatusColor;
			this.RenderTextView (this.userStatusText, "OFFLINE");
			this.statusGlowIcon.sprite = this.offlineGlowIcon;
			// Only the offline path sets the glow icon's color; the online path sets only its
			// sprite.
			this.statusGlowIcon.color = this.offlineStatusColor;
			this.userStatusText.color = this.offlineStatusColor;
		}
	}

	/// <summary>
	/// The ADD layout reuses the join button with ADD text. Its click goes to onJoinButtonClicked,
	/// which sees the same status and sends a friend request.
	/// </summary>
	private void onEnableAddButton(string userId, string isFriend) {
		joinButton.gameObject.SetActive (true);
		inviteButton.gameObject.SetActive (false);
		cancelButton.gameObject.SetActive (false);
		joinButtonText.text = "ADD";
		joinButtonText.color = this.addStatusColor;
		joinButton.onClick.AddListener(() => this.onJoinButtonClicked(userId, isFriend));
	}

	/// <summary>
	/// A pending request shows only the cancel button, whose click sends a cancel update.
	/// </summary>
	private void onEnableCancelButton(string userId, string isFriend) {
		joinButton.gameObject.SetActive (false);
		inviteButton.gameObject.SetActive (false);
		cancelButton.gameObject.SetActive (true);
		cancelButton.onClick.AddListener (() => this.onCancelButtonClicked (userId, isFriend));
	}

	/// <summary>
	/// For accepted friends found by search, the join listener is added only when the friend has a
	/// room. The invite button's visibility is left as the render set it.
	/// </summary>
	private void onEnableJoinButton(string userId, string isFriend) {
		cancelButton.gameObject.SetActive (false);
		joinButtonText.text = "Join";
		joinButton.gameObject.SetActive (true);
		if (roomModel == null) {
			this.joinButtonText.color = this.offlineStatusColor;
		} else {
			this.joinButtonText.color = this.onlineStatusColor;
			this.joinButton.onClick.AddListener (() => {
				this.onJoinButtonClicked (userId, isFriend);
			});
			this.inviteButton.onClick.AddListener (() => {
				this.onInviteButtonClicked (userId, isFriend);
			});
		}
	}

	private void onLoadComplete(Sprite sprite) {
		if (sprite != null) {
			this.RenderImageView (this.profilePic, sprite);
		} else {
			this.RenderImageView (this.profilePic, this.defaultProfilePic);
		}
	}

	/**
	 * To avoid using same code in all views and reduce complexity
	 */
	private void RenderImageView(Image image, Sprite sprite, bool disable = false) {
		try {
			ImageView.Render (image, sprite, null, disable);
		} catch (NullImageViewException) {
		}
	}

	/// <summary>
	/// Same pattern for text: a NullTextLabelException is caught and ignored.
	/// </summary>
	private void RenderTextView(Text text, string message) {
		try {
			TextView.Render (text, message);
		} catch (NullTextLabelException) {
		}
	}

	/// <summary>
	/// One handler serves both ADD and Join. The three non-friend statuses send a friend request;
	/// any other status joins the room when there is one. For ADD, the row is re-rendered as
	/// pending before the request goes out, so it switches to the cancel layout at once whatever
	/// the reply.
	/// </summary>
	private void onJoinButtonClicked(string userId, string isFriend) {
		if(isFriend.Equals("both_are_not_friends") || isFriend.Equals("cancel") || isFriend.Equals("reject")) {
			friendsListScrollView.assignItemBackToPoolContainerAfterUse (this, userId, "pending");
			// The loading message shown here is hidden by whichever of the reply, error or timeout
			// callbacks runs.
			ProgressLoadingUpdates.BroadcastShowMessage();
			new AddFriendsAPI().addFriendsEvent (FriendListChannel.addFriendsRequest (userId), this.addFriendsEventReply, this.onChannelOpenError, this.onChannelOpenTimeout);
		} else {
			Debug.Log ("Join button clicked");
			if(roomModel != null) {
				checkChipsAndGoldstoJoin(roomModel);
			}
		}
	}

	private void onInviteButtonClicked(string userId, string isFriend) {
		Debug.Log ("Invite button clicked");
	}

	private void onFriendListJoinButtonClicked(string userId) {
		Debug.Log ("Join button clicked");
		if(roomModel != null) {
			checkChipsAndGoldstoJoin(roomModel);
		}
	}

	/// <summary>
	/// Reads success as a boolean. On success, the alias is read from
	/// response.friend_request_result.alias for the snackbar. The loading message is hidden whether
	/// or not the request succeeded.
	/// </summary>
	void addFriendsEventReply(ChannelResponse resp)
	{
		Debug.Log ("Got add frds event Reply :" + resp.data.ToString());
		JObject result = (JObject)resp.data;
		Boolean success  = (Boolean)result["success"];
		if (success == true) {
			String friendName = resp.data ["response"] [("friend_request_result")] [("alias")].ToString();
			BonusUpdates.BroadcastDynamicSnackbarMessage("Request successfully sent to your friend " + friendName);
		}
		ProgressLoadingUpdates.BroadcastHideMessage();
	}

	void onChannelOpenError(ChannelResponse resp)
	{
		ProgressLoadingUpdates.BroadcastHideMessage();
	}

	void onChannelOpenTimeout(ChannelResponse resp)
	{
		ProgressLoadingUpdates.BroadcastHideMessage();
	}

	/// <summary>
	/// Re-renders the row with status cancel, which maps to the ADD layout, before the update
	/// request is sent.
	/// </summary>
	void onCancelButtonClicked(string userId, string isFriend) {
		ProgressLoadingUpdates.BroadcastShowMessage();
		friendsListScrollView.assignItemBackToPoolContainerAfterUse (this, userId, "cancel");
		new UpdateFriendRequestAPI().updateFriendRequestEvent (FriendListChannel.updateFriendRequest(userId, "cancel"), this.updateCancelEventReply, this.onCancelRequestError, this.onCancelRequestTimeout);
	}

	/// <summary>
	/// Same pattern as addFriendsEventReply: success shows a snackbar, and the loading message is
	/// hidden either way.
	/// </summary>
	void updateCancelEventReply(ChannelResponse resp) {
		Debug.Log ("Got cancel frds req event Reply :" + resp.data.ToString());
		JObject result = (JObject)resp.data;
		Boolean success  = (Boolean)result["success"];
		if (success == true) {
			BonusUpdates.BroadcastDynamicSnackbarMessage("Your's friend request cancelled successfully");
		}
		ProgressLoadingUpdates.BroadcastHideMessage();
	}

	void onCancelRequestError(ChannelResponse resp) {
		ProgressLoadingUpdates.BroadcastHideMessage();
	}

	void onCancelRequestTimeout(ChannelResponse resp) {
		ProgressLoadingUpdates.BroadcastHideMessage();
	}

	/// <summary>
	/// Plays the click sound, then routes by gameType. Only the exact string cash_game counts as a
	/// cash game; any other value, including null, takes the tournament path, which also checks
	/// golds.
	/// </summary>
	private void checkChipsAndGoldstoJoin(JoinRoomModel roomModel) {
		EffectsUpdates.BroadcastButtonClickSound ();
		if(roomModel.gameType == "cash_game") {
			renderCashGameView(roomModel);
		} else {
			renderTournamentView(roomModel);
		}
	}

	/// <summary>
	/// Chips are checked before golds, so a player short of both sees only the chips offer.
	/// </summary>
	private void renderTournamentView(JoinRoomModel tournamentRoomModel) {
		if (!hasEnoughChipsToJoin (tournamentRoomModel.minBuyIn)) {
			BroadcastRecommededChipsIAPs(tournamentRoomModel.minBuyIn);
		} else if(!hasEnoughGoldsToJoin(tournamentRoomModel.goldsRequired)) {
			BroadcastRecommededGoldsIAPs (tournamentRoomModel.goldsRequired);
		} else {
			GoToGameplay (tournamentRoomModel);
		}
	}

	private void renderCashGameView(JoinRoomModel cashGameRoomModel) {
		if (!hasEnoughChipsToJoin (cashGameRoomModel.minBuyIn)) {
			BroadcastRecommededChipsIAPs(cashGameRoomModel.minBuyIn);
		} else {
			GoToGameplay (cashGameRoomModel);
		}
	}

	/// <summary>
	/// The room is stored in the shared main model before the scene load, so it is already set when
	/// Gameplay loads.
	/// </summary>
	private void GoToGameplay(JoinRoomModel roomModel) {
		MainModel mainModel = MainUpdates.instance.mainModel;
		mainModel.selectedRoomModel = this.getSelectedRoomModel (roomModel);
		UnityEngine.SceneManagement.SceneManager.LoadScene("Gameplay");
	}

	/// <summary>
	/// Besides returning the summary model, this replaces mainModel.selectedRoomInfoModel with a
	/// new info model. That model holds exactly one of the cash-game or tournament sub-models, and
	/// the other is set to null. The room's minBuyIn becomes the cash-game minimum, the tournament
	/// buyIn, and chipsRequired in both cases; maxBuyIn is copied only for cash games.
	/// </summary>
	private SelectedRoomModel getSelectedRoomModel(JoinRoomModel roomModel) {
		MainModel mainModel = MainUpdates.instance.mainModel;
		SelectedRoomInfoModel selectedRoomInfoModel = new SelectedRoomInfoModel ();
		if (roomModel.gameType == "cash_game") {
			selectedRoomInfoModel.selectedRoomType = SelectedRoomType.CASH_GAME;
			selectedRoomInfoModel.cashGameRoomModel = new CashGameRoomModel ();
			selectedRoomInfoModel.cashGameRoomModel.subRoomId = roomModel.subRoomId;
			selectedRoomInfoModel.cashGameRoomModel.maxBuyIn = roomModel.maxBuyIn;
			selectedRoomInfoModel.cashGameRoomModel.maxPlayersCount = roomModel.maxPlayersCount;
			selectedRoomInfoModel.cashGameRoomModel.roomId = roomModel.id;
			selectedRoomInfoModel.cashGameRoomModel.minBuyIn = roomModel.minBuyIn;
			selectedRoomInfoModel.cashGameRoomModel.tableSpeed = roomModel.tableSpeed;
			selectedRoomInfoModel.tournamentRoomModel = null;
			mainModel.selectedRoomInfoModel = selectedRoomInfoModel;
			return new SelectedRoomModel (roomId: roomModel.id, subRoomId: roomModel.subRoomId, maxPlayers: roomModel.maxPlayersCount, chipsRequired: roomModel.minBuyIn, selectedRoomType: SelectedRoomType.CASH_GAME);
		} else {
			selectedRoomInfoModel.selectedRoomType = SelectedRoomType.TOURNAMENT;
			selectedRoomInfoModel.cashGameRoomModel = null;
			selectedRoomInfoModel.tournamentRoomModel = new TournamentRoomModel ();
			selectedRoomInfoModel.tournamentRoomModel.roomId = roomModel.id;
			selectedRoomInfoModel.tournamentRoomModel.subRoomId = roomModel.subRoomId;
			selectedRoomInfoModel.tournamentRoomModel.maxPlayersCount = roomModel.maxPlayersCount;
			selectedRoomInfoModel.tournamentRoomModel.buyIn = roomModel.minBuyIn;
			selectedRoomInfoModel.tournamentRoomModel.tableSpeed = roomModel.tableSpeed;
			mainModel.selectedRoomInfoModel = selectedRoomInfoModel;
			return new SelectedRoomModel (roomId: roomModel.id, subRoomId: roomModel.subRoomId, maxPlayers: roomModel.maxPlayersCount, chipsRequired: roomModel.minBuyIn, selectedRoomType: SelectedRoomType.TOURNAMENT);
		}
	}

	/// <summary>
	/// Computes the shortfall as buyIn minus current chips. For example, 5000 required with 1200
	/// held passes 3800 to the chips IAP lookup, and the not-enough popup is shown with the packs
	/// it returns. Any exception, such as a null buyIn or chip count, is caught and no popup
	/// appears.
	/// </summary>
	private void BroadcastRecommededChipsIAPs(long? buyIn) {
		try {
			MainModel _mainModel = MainUpdates.instance.mainModel;
			UserProfile userProfileModel = _mainModel.userProfile; 
			List<IAPModel> recommededIAPModels = _mainModel.iapsModel.getIAPsWithChipsGreaterThanValue(buyIn.Value-userProfileModel.chips.Value);
			NotEnoughsAmountToJoinRoom notEnoughsAmountToJoinRoom = new NotEnoughsAmountToJoinRoom (currentChipsAmount: userProfileModel.chips.Value, BuyInOrRequiredGolds: buyIn.Value, iapModels: recommededIAPModels, iapType: NotEnoughsAmountToJoinRoom.IAPType.CHIPS_IAP, screenType: NotEnoughsAmountToJoinRoom.NotEnoughScreenType.NOT_ENOUGH_FOR_ROOM_ENTRY);
			PopUpUpdates.BroadcastShowNotEnoughChipsToJoinView (notEnoughsAmountToJoinRoom);
		} catch(System.Exception e) {
		}
	}

	/// <summary>
	/// Same as the chips version but with golds. The golds count goes into the popup's
	/// currentChipsAmount argument, and the popup is shown through the same chips broadcast.
	/// </summary>
	private void BroadcastRecommededGoldsIAPs(long? goldsRequired) {
		try {
			MainModel _mainModel = MainUpdates.instance.mainModel;
			UserProfile userProfileModel = _mainModel.userProfile; 
			List<IAPModel> recommededIAPModels = _mainModel.iapsModel.getIAPsWithGoldsGreaterThanValue(goldsRequired.Value-userProfileModel.golds.Value);
			NotEnoughsAmountToJoinRoom notEnoughsAmountToJoinRoom = new NotEnoughsAmountToJoinRoom (currentChipsAmount: userProfileModel.golds.Value, BuyInOrRequiredGolds: goldsRequired.Value, iapModels: recommededIAPModels, iapType: NotEnoughsAmountToJoinRoom.IAPType.GOLDS_IAP, screenType: NotEnoughsAmountToJoinRoom.NotEnoughScreenType.NOT_ENOUGH_FOR_ROOM_ENTRY);
			PopUpUpdates.BroadcastShowNotEnoughChipsToJoinView (notEnoughsAmountToJoinRoom);
		} catch(System.Exception e) {
		}
	}

	/// <summary>
	/// Returns false when the player's chip count is null or any step throws. A null chipsRequired
	/// counts as a throw, since .Value on an empty nullable raises InvalidOperationException, which
	/// is caught below. Otherwise it returns true when chips are at least the requirement.
	/// </summary>
	private bool hasEnoughChipsToJoin(long? chipsRequired) {
		try {
			MainModel _mainModel = MainUpdates.instance.mainModel;
			UserProfile userProfileModel = _mainModel.userProfile; 
			if (userProfileModel.chips == null) {
				return false;
			} else {
				if (userProfileModel.chips == null || userProfileModel.chips >= chipsRequired.Value) {
					return true;
				} else {
					return false;
				}
			}
		} catch (System.Exception e) {
			return false;
		}
	}

	/// <summary>
	/// Unlike the chips check, a null requirement counts as enough. For example, a room with no
	/// goldsRequired passes as long as the player's golds value is set; a null golds value still
	/// returns false.
	/// </summary>
	private bool hasEnoughGoldsToJoin(long? goldsRequired) {
		try {
			MainModel _mainModel = MainUpdates.instance.mainModel;
			UserProfile userProfileModel = _mainModel.userProfile; 
			if (userProfileModel.golds == null) {
				return false; 
			} else {
				if (goldsRequired == null || userProfileModel.golds >= goldsRequired.Value) {
					return true;
				} else {
					return false;
				}
			}
		} catch (System.Exception e) {
			return false;
		}
	}
}
