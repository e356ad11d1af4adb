/*
 * Hosts the friends panel: it shows the panel through its canvas group, wires the search and
 * existing-friends helpers to itself, and pages through results. Fetch callbacks and page clicks
 * only set isSearchingSuccess or isGetFriendsSuccess. Update then renders the current page, clamps
 * pageIndex to the cached pages and sets the page buttons, clearing the flag so each request
 * renders once. Page clicks that need no network fetch wait half a second through Invoke before
 * setting the flag.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class FriendsListPanelView : MonoBehaviour {

	public FriendsListSearchView friendsListSearchView;
	public FriendsListExistUpdateView friendsListExistUpdateView;
	public FriendsListSearchUpdateView friendsListSearchUpdateView;
	public FriendsListScrollView friendsListScrollView;
	public FriendsListMessageView friendsListMessageView;
	public Button nextPageButton;
	public Button previousPageButton;
	/// <summary>
	/// Set by fetch callbacks or delayed invokes; read and cleared in Update.
	/// </summary>
	[HideInInspector]
	public bool isSearchingSuccess = false;
	[HideInInspector]
	public bool isGetFriendsSuccess = false;
	/// <summary>
	/// Zero-based index into the cached page list of the active helper. The search helper also
	/// reads it when rendering.
	/// </summary>
	[HideInInspector]
	public int pageIndex;

	public CanvasGroup canvasGroup;

	/// <summary>
	/// Listeners are removed before being added, so repeated renders of the panel don't stack click
	/// handlers. The page buttons start hidden until a result arrives.
	/// </summary>
	public void onRenderPanel() {
		this.onSetCanvasGroup (true);
		friendsListSearchView.onRender (friendsListSearchUpdateView);
		friendsListExistUpdateView.onRender (this);
		friendsListSearchUpdateView.onRender (this);
		onRenderPageButtonListeners ();
		resetPageButtons ();
	}

	void Update() {
		if (isSearchingSuccess) {
			friendsListSearchUpdateView.renderSearchList (friendsListScrollView);
			if (friendsListSearchUpdateView.friendsSearchListModel != null && friendsListSearchUpdateView.friendsSearchListModel.Count > 0) {
				// If a next click ran ahead of the cached pages, the index is clamped: for
				// example, pageIndex 3 with 3 pages drops back to 2, the last page.
				if (this.pageIndex >= friendsListSearchUpdateView.friendsSearchListModel.Count) {
					this.pageIndex = friendsListSearchUpdateView.friendsSearchListModel.Count - 1;
				}
				// The next button needs a later cached page or a full last fetch.
				onCheckPageButtons (this.pageIndex, friendsListSearchUpdateView.friendsSearchListModel.Count, (this.pageIndex < friendsListSearchUpdateView.friendsSearchListModel.Count - 1 || friendsListSearchUpdateView.isNextPageAvailable) ? 20 : 0);
				friendsListScrollView.onResetScroll ();
			}
			isSearchingSuccess = false;
		}
		if (isGetFriendsSuccess) {
			friendsListExistUpdateView.renderFriendsList (friendsListScrollView);
			if (friendsListExistUpdateView.friendsListModel != null && friendsListExistUpdateView.friendsListModel.Count > 0) {
				if (this.pageIndex >= friendsListExistUpdateView.friendsListModel.Count) {
					this.pageIndex = friendsListExistUpdateView.friendsListModel.Count - 1;
				}
				// For existing friends, next depends on whether the current page holds exactly 20
				// entries. The loading message is hidden only when there is a page to show.
				onCheckPageButtons (this.pageIndex, friendsListExistUpdateView.friendsListModel.Count, friendsListExistUpdateView.friendsListModel [this.pageIndex].friendList.Count);
				friendsListScrollView.onResetScroll ();
				ProgressLoadingUpdates.BroadcastHideMessage ();
			}
			isGetFriendsSuccess = false;
		}
	}

	public void renderFriendsList() {
		isGetFriendsSuccess = true;
	}

	public void onSetCanvasGroup(bool isState) {
		canvasGroup.alpha = Convert.ToSingle (isState);
		canvasGroup.blocksRaycasts = isState;
	}

	public void onRenderPageButtonListeners() {
		nextPageButton.onClick.RemoveAllListeners ();
		nextPageButton.onClick.AddListener (this.onNextPageClicked);
		previousPageButton.onClick.RemoveAllListeners ();
		previousPageButton.onClick.AddListener (this.onPreviousPageClicked);
	}

	/// <summary>
	/// In search, when the new index equals the cached page count (for example index 2 with pages 0
	/// and 1 cached), the next page is fetched and the fetch callback sets the render flag.
	/// Otherwise a cached page is shown after the delay. Existing friends always take the delayed
	/// path, with no fetch here.
	/// </summary>
	void onNextPageClicked() {
		this.pageIndex = this.pageIndex + 1;
		ProgressLoadingUpdates.BroadcastShowMessage ();
		if (friendsListSearchUpdateView.isSearchOpened) {
			if (friendsListSearchUpdateView.friendsSearchListModel.Count == this.pageIndex) {
				friendsListSearchUpdateView.getFriendsSearchList (friendsListSearchView.searchInputField.text);
			} else {
				Invoke ("giveDelayToShowNextAndPreviousPageWhenDataAvailable", 0.5f);
			}
		} else {
			Invoke ("giveDelayToShowNextAndPreviousFriendsExitsPage", 0.5f);
		}
	}

	/// <summary>
	/// Ignored on the first page, so pageIndex never goes below zero.
	/// </summary>
	void onPreviousPageClicked() {
		if (this.pageIndex > 0) {
			this.pageIndex = this.pageIndex - 1;
			ProgressLoadingUpdates.BroadcastShowMessage ();
			if (friendsListSearchUpdateView.isSearchOpened) {
				Invoke ("giveDelayToShowNextAndPreviousPageWhenDataAvailable", 0.5f);
			} else {
				Invoke ("giveDelayToShowNextAndPreviousFriendsExitsPage", 0.5f);
			}
		}
	}

	/// <summary>
	/// CancelInvoke drops any other pending call of the same name, so several quick clicks lead to
	/// one render.
	/// </summary>
	void giveDelayToShowNextAndPreviousPageWhenDataAvailable() {
		isSearchingSuccess = true;
		CancelInvoke ("giveDelayToShowNextAndPreviousPageWhenDataAvailable");
	}

	void giveDelayToShowNextAndPreviousFriendsExitsPage() {
		isGetFriendsSuccess = true;
		CancelInvoke ("giveDelayToShowNextAndPreviousFriendsExitsPage");
	}

	/// <summary>
	/// Next shows only when currentPage is below maxPage and pageLimit is exactly 20. Previous
	/// shows on any page after the first.
	/// </summary>
	private void onCheckPageButtons(int currentPage, int maxPage, int pageLimit) {
		if (currentPage < maxPage && pageLimit == 20) {
			nextPageButton.gameObject.SetActive (true);
		} else {
			nextPageButton.gameObject.SetActive (false);
		}
		if (currentPage > 0) {
			previousPageButton.gameObject.SetActive (true);
		} else {
			previousPageButton.gameObject.SetActive (false);
		}
	}

	public void resetPageButtons() {
		nextPageButton.gameObject.SetActive (false);
		previousPageButton.gameObject.SetActive (false);
	}
}
