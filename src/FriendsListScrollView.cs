/*
 * Lays out friend rows from a fixed pool of item views. Rows are moved under the visible parent by
 * index and re-rendered, and makePoolParent moves the whole pool back to the hidden container
 * before each new render. It also keeps the search helper, so an item's add or cancel can update
 * the cached status and re-render that item.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

public class FriendsListScrollView : MonoBehaviour {

	public Transform friendsListItemParentTr;
	public List<FriendsListItemView> friendsListItemPool;
	public Transform itemPoolContainerTr;
	public ScrollRect scrollRect;

	private string listViewType;
	private FriendsListSearchUpdateView searchUpdateView;

	/// <summary>
	/// Row i uses pool entry i, so a list longer than the pool logs an error for each extra index
	/// and creates no new items.
	/// </summary>
	public void onRender(List<FriendListModel> friendList, string listView) {
		if (friendList == null) {
			return;
		}
		this.listViewType = listView;
		int count = friendList.Count;
		for (int i = 0; i < count; i++)
		{
			updateOrGenerateFriendListItems(friendList[i], listView, i);
		}
	}

	public void onResetScroll() {
		scrollRect.verticalNormalizedPosition = 1f;
	}

	void updateOrGenerateFriendListItems(FriendListModel friendList, string listView, int index) {
		if (friendList == null) {
			return;
		}
		try{
			FriendsListItemView friendsListItemView = friendsListItemPool[index];
			var zItem = friendsListItemView.gameObject;
			// SetParent with false keeps the local transform values, and the scale is reset to one
			// so pooled rows render at full size.
			zItem.transform.SetParent(friendsListItemParentTr, false);
			zItem.transform.localScale = Vector3.one;
			friendsListItemView.renderFriendListItem(friendList, listView, this);
		}
		catch (Exception ex){
			Debug.LogError("Error in Avatar Panels Display: " + ex);
		}
	}

	public void onRenderSearchListView(FriendsListSearchUpdateView searchUpdateView) {
		this.searchUpdateView = searchUpdateView;
	}

	/// <summary>
	/// Searches every cached search page for the user. The break only leaves the inner loop, so a
	/// user who appears on several pages is updated on each, and this item is re-rendered once per
	/// match. Any exception, such as no search helper having been set, is caught and ignored.
	/// </summary>
	public void assignItemBackToPoolContainerAfterUse(FriendsListItemView friendsListItemView, string userId, string status) {
		try {
			for(int i = 0; i < this.searchUpdateView.friendsSearchListModel.Count; i++) {
				List<FriendListModel> friend = this.searchUpdateView.friendsSearchListModel [i].friendList;
				for (int j = 0; j < friend.Count; j++) {
					if (friend [j].userId == userId) {
						friend [j].isFriend = status;
						friendsListItemView.renderFriendListItem (friend [j], "Search", this);
						break;
					}
				}
			}
		} catch {
		}
	}
		
	public void makePoolParent(){
		for (int i = 0; i < friendsListItemPool.Count; i++) {
			var item = friendsListItemPool[i].gameObject;
			item.transform.localPosition = Vector3.zero;
			item.transform.localScale = Vector3.one;
			item.transform.SetParent(itemPoolContainerTr, false);
		}
	}

	/// <summary>
	/// Stops pending avatar downloads only on rows currently under the visible parent; rows in the
	/// pool container are not touched.
	/// </summary>
	public void onStopItemCoroutines() {
		FriendsListItemView[] friendsListItemViews = this.friendsListItemParentTr.GetComponentsInChildren<FriendsListItemView> ();
		for (int i = 0; i < friendsListItemViews.Length; i++) {
			friendsListItemViews [i].StopAllCoroutines ();
		}
	}
}
