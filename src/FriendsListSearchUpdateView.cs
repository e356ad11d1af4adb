/*
 * Fetches friend search results one page at a time and keeps every fetched page in
 * friendsSearchListModel, indexed by the panel's pageIndex. A successful reply is parsed, the
 * signed-in user is removed and the page is appended. The panel's isSearchingSuccess flag is then
 * set, so its Update calls renderSearchList, which moves the pool back and renders the current
 * page or shows the empty message. listOffset advances by 20 only while full pages arrive.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class FriendsListSearchUpdateView : MonoBehaviour {

	/// <summary>
	/// Cached pages in fetch order. It must be non-null before results arrive, since new pages are
	/// appended to it.
	/// </summary>
	public List<FriendsListModel> friendsSearchListModel;
	private int limitPerPage = 20;
	/// <summary>
	/// Offset sent with the next search request. It is reset to 0 after a short page or a new
	/// search.
	/// </summary>
	private int listOffset;
	[HideInInspector]
	public bool isNextPageAvailable = false;
	[HideInInspector]
	public bool isSearchOpened = false;
	[HideInInspector]
	public FriendsListPanelView friendsListPanelView;

	public void onRender(FriendsListPanelView friendsListPanelView) {
		this.friendsListPanelView = friendsListPanelView;
	}

	public void renderSearchList(FriendsListScrollView friendsListScrollView) {
		this.friendsListPanelView.friendsListMessageView.onDisable ();
		onSearchListUpdate (friendsListScrollView, "Search");
		ProgressLoadingUpdates.BroadcastHideMessage ();
	}

	/// <summary>
	/// The loading message is shown after the request call returns. The success callback doesn't
	/// hide it; the panel's render does.
	/// </summary>
	public void getFriendsSearchList(string inputFieldString) {
		new FriendsSearchListAPI().friendsSearchListEvent (FriendListChannel.friendSearchText (inputFieldString, this.listOffset, this.limitPerPage), this.onGetFriendsSearchListSuccess, this.onGetFriendsSearchListError, this.onGetFriendsSearchListTimeout);
		ProgressLoadingUpdates.BroadcastShowMessage();
	}

	/// <summary>
	/// A missing list, an empty page or an out-of-range pageIndex each end in the empty-result
	/// message with the page buttons hidden.
	/// </summary>
	void onSearchListUpdate(FriendsListScrollView friendsListScrollView, string listView) {
		friendsListScrollView.makePoolParent ();
		try {
			if (friendsSearchListModel != null) {
				if (friendsSearchListModel [this.friendsListPanelView.pageIndex].friendList != null && friendsSearchListModel [this.friendsListPanelView.pageIndex].friendList.Count > 0) {
					friendsListScrollView.onRender (friendsSearchListModel [this.friendsListPanelView.pageIndex].friendList, listView);
					friendsListScrollView.onRenderSearchListView (this);
				} else {
					this.onShowErrorMessage ();
				}
			} else {
				this.onShowErrorMessage ();
			}
		} catch {
			this.onShowErrorMessage ();
		}
	}

	private void onShowErrorMessage() {
		this.friendsListPanelView.friendsListMessageView.onRenderMessageView (true, null);
		this.friendsListPanelView.resetPageButtons ();
	}

	/// <summary>
	/// A false success still sets the render flag, so the panel re-renders the cached pages. A
	/// parse failure leaves the flag clear.
	/// </summary>
	void onGetFriendsSearchListSuccess(ChannelResponse channelResponse) {
		JObject result = (JObject)channelResponse.data;
		Debug.Log ("Got frds search list Reply :" + channelResponse.data.ToString());
		Boolean success  = (Boolean)result["success"];
		if (success) {
			try {
				string resp = channelResponse.data ["response"].ToString ();
				updateSearchList (resp);
			} catch {
				Debug.Log ("Invalid Frds search list json: " + channelResponse.data.ToString ());
				this.friendsListPanelView.isSearchingSuccess = false;
			}
		} else {
			this.friendsListPanelView.isSearchingSuccess = true;
		}
	}

	void onGetFriendsSearchListError(ChannelResponse channelResponse) {
		Debug.Log ("Got frds search list error :" + channelResponse.data.ToString());
		this.friendsListPanelView.isSearchingSuccess = false;
		ProgressLoadingUpdates.BroadcastHideMessage();
	}

	void onGetFriendsSearchListTimeout(ChannelResponse channelResponse) {
		Debug.Log ("Got frds search list timeout :" + channelResponse.data.ToString());
		this.friendsListPanelView.isSearchingSuccess = false;
		ProgressLoadingUpdates.BroadcastHideMessage();
	}

	/// <summary>
	/// Example: 20 results at offset 0 set isNextPageAvailable and move the offset to 20; 7 results
	/// clear it and reset the offset to 0. The count is taken before the current user is removed,
	/// so a full page with the user removed still counts as full. An empty page is not appended.
	/// </summary>
	void updateSearchList(string response) {
		FriendsListModel friendsListModel = JsonConvert.DeserializeObject<FriendsListModel> (response);
		int receivedCount = friendsListModel.friendList.Count;
		if (friendsListModel.friendList.Count > 0) {
			this.checkIfCurrentUserExitsInSearchList (friendsListModel);
		}
		this.friendsListPanelView.isSearchingSuccess = true;
		if (receivedCount > 0 && receivedCount == this.limitPerPage) {
			this.isNextPageAvailable = true;
			this.listOffset = this.listOffset + receivedCount;
		} else {
			this.isNextPageAvailable = false;
			this.listOffset = 0;
		}
	}

	public void resetIndexesForNewSearch() {
		this.listOffset = 0;
		this.friendsListPanelView.pageIndex = 0;
		this.friendsListPanelView.resetPageButtons ();
		this.friendsListPanelView.friendsListMessageView.onDisable ();
	}

	/// <summary>
	/// Removes entries whose userId matches the signed-in user's, then appends the page. If
	/// anything here throws, the page is not cached.
	/// </summary>
	private void checkIfCurrentUserExitsInSearchList(FriendsListModel searchList) {
		try {
			MainModel mainModel = MainUpdates.instance.mainModel;
			string currentUserId = mainModel.userProfile.userId;
			for (int i = 0; i < searchList.friendList.Count; i++) {
				string userId = searchList.friendList [i].userId;
				if (currentUserId == userId) {
					searchList.friendList.RemoveAt (i);
				}
			}
			friendsSearchListModel.Add (searchList);
		} catch{
		}
	}
}
