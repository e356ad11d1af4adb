/*
 * Builds the in-game friends list by instantiating one item prefab per friend under
 * friendsListItemParent. A single userStatsView panel can be moved into the list beneath a chosen
 * item. Each render first hides the stats panel and destroys every previous child, so the list is
 * rebuilt from scratch rather than updated in place.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GamePlayFrdsListScrollView : MonoBehaviour
{
    public GameObject friendsListItemPrefab;
    public GameObject userStatsView;
    public Transform friendsListItemParent;
    public ToggleGroup toggleGroup;

    Toggle previousSelectedToggle;

    public void renderFriendsListView(List<FriendListModel> friendList, SelectedRoomModel selectedRoomModel)
    {
        setActiveUserStats(false);
        // Stats are hidden before clearing so the stats view is reparented out of
        // friendsListItemParent and is not destroyed along with the items.
        clearAll();
        // A null list leaves the view empty; null entries inside a list are skipped one at a time
        // in updateOrGenerateFriendListItems.
        if (friendList == null)
        {
            return;
        }
        foreach (FriendListModel item in friendList)
        {
            updateOrGenerateFriendListItems(item, selectedRoomModel);
        }
    }

    void updateOrGenerateFriendListItems(FriendListModel friendList, SelectedRoomModel selectedRoomModel)
    {
        if (friendList == null)
        {
            return;
        }
        GameplayFriendsListItemView gameplayFriendsListItemView = generateFriendListItem(friendList);

        gameplayFriendsListItemView.renderFriendListItem(friendList, selectedRoomModel, this);
    }

    GameplayFriendsListItemView generateFriendListItem(FriendListModel friendList)
    {
        GameplayFriendsListItemView gameplayFriendsListItemView = Instantiate(friendsListItemPrefab).GetComponent<GameplayFriendsListItemView>();
        // Passing false keeps the prefab's local layout instead of preserving its world position
        // under the new parent.
        gameplayFriendsListItemView.transform.SetParent(friendsListItemParent, false);
        gameplayFriendsListItemView.transform.localScale = Vector3.one;
        return gameplayFriendsListItemView;
    }

    public void onStopItemCoroutines()
    {
        GameplayFriendsListItemView[] friendListItems = friendsListItemParent.GetComponentsInChildren<GameplayFriendsListItemView>();
        for (int i = 0; i < friendListItems.Length; i++)
        {
            friendListItems[i].StopAllCoroutines();
        }
    }

    void clearAll()
    {
        // GetComponentsInChildren also returns the parent's own Transform, hence the check below
        // that spares it.
        Transform[] frdsListItems = friendsListItemParent.GetComponentsInChildren<Transform>();
        for (int i = 0; i < frdsListItems.Length; i++)
        {
            if (frdsListItems[i] != friendsListItemParent.transform)
            {
                Destroy(frdsListItems[i].gameObject);
            }
        }
    }

    public void onSetUserStatsWithRespectToToggleItem(Toggle itemToggle)
    {
        setActiveUserStats(false);
        toggleGroup.SetAllTogglesOff();
        if (itemToggle.isOn)
        {
            setActiveUserStats(true);
            // Inserting at the item's sibling index plus one puts the stats panel directly below
            // that item; an item at index 3 puts the panel at 4.
            userStatsView.transform.SetSiblingIndex(itemToggle.transform.GetSiblingIndex() + 1);
        }
    }

    public void setActiveUserStats(bool isTrue)
    {
        if (isTrue)
        {
            // Inside the item parent the panel takes part in the list's layout. When hidden it
            // returns under this object, outside the list.
            userStatsView.transform.SetParent(friendsListItemParent, false);
        }
        else
        {
            userStatsView.transform.SetParent(transform, false);
        }
        userStatsView.SetActive(isTrue);
    }
}
