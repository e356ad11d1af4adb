/*
 * Fetches the player's friends list from the server, splits it into pages of twenty and draws the
 * current page into a scroll view, or a message view when there is nothing to show. onRender keeps
 * the panel and starts the fetch behind a loading indicator. On success, the handler parses the
 * reply, stores its time stamp on the shared main model and rebuilds the pages. Error and timeout
 * set the panel's success flag to false. renderFriendsList is a separate call that draws from the
 * pages already held, using the panel's pageIndex.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;

public class FriendsListExistUpdateView : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// One entry per page, indexed by the panel's pageIndex. It is null until a non-empty list
    /// arrives, and again after an empty one.
    /// </summary>
    public List<FriendsListModel> friendsListModel;
    private FriendsListPanelView friendsListPanelView;

    public void onRender(FriendsListPanelView friendsListPanelView)
    {
        this.friendsListPanelView = friendsListPanelView;
        getExistingFriendsList();
    }

    public void renderFriendsList(FriendsListScrollView friendsListScrollView)
    {
        // The earlier message is hidden first; each path below then either fills the list or shows
        // the empty message again.
        friendsListPanelView.friendsListMessageView.onDisable();

        if (friendsListModel != null)
        {
            onFriendsListUpdate(friendsListScrollView, "Friends");
        }
        else
        {
            friendsListScrollView.makePoolParent();
            friendsListPanelView.friendsListMessageView.onRenderMessageView(false, () => checkFriendsAvailable());
        }
    }

    /// <summary>
    /// Used as the empty-list action, it sends the player to the friend search.
    /// </summary>
    private void checkFriendsAvailable()
    {
        friendsListPanelView.friendsListSearchView.onActivateSearchInputField();
        friendsListPanelView.friendsListSearchView.searchToggle.isOn = true;
    }

    public void getExistingFriendsList()
    {
        ProgressLoadingUpdates.BroadcastShowMessage();

        MainModel mainModel = MainUpdates.instance.mainModel;
        // The main model's list is emptied before the request, and this class never refills it;
        // only the time stamp is written back.
        mainModel.friendsListModel.friendList = new List<FriendListModel>();
        new FriendsListAPI().getFriendsListEvent(FriendListChannel.getFriendsList(null), onGetExistingFriendsListSuccess, onGetExistingFriendsListError, onGetExistingFriendsListTimeout);
    }

    private void onFriendsListUpdate(FriendsListScrollView friendsListScrollView, string listView)
    {
        friendsListScrollView.makePoolParent();

        try
        {
            if (friendsListModel != null)
            {
                // An out-of-range pageIndex throws into the catch below, which shows the same
                // empty message as an empty page.
                if (friendsListModel[friendsListPanelView.pageIndex].friendList != null && friendsListModel[friendsListPanelView.pageIndex].friendList.Count > 0)
                {
                    friendsListScrollView.onRender(friendsListModel[friendsListPanelView.pageIndex].friendList, listView);
                }
                else
                {
                    friendsListPanelView.friendsListMessageView.onRenderMessageView(false, () => checkFriendsAvailable());
                }
            }
            else
            {
                friendsListPanelView.friendsListMessageView.onRenderMessageView(false, () => checkFriendsAvailable());
            }
        }
        catch
        {
            friendsListPanelView.friendsListMessageView.onRenderMessageView(false, () => checkFriendsAvailable());
        }
    }

    private void onShowErrorMessage()
    {
        friendsListPanelView.friendsListMessageView.onRenderMessageView(true, null);
    }

    private void onGetExistingFriendsListSuccess(ChannelResponse channelResponse)
    {
        JObject result = channelResponse.data;
        UnityEngine.Debug.Log("Got frds list Reply :" + channelResponse.data.ToString());

        // When success is false, nothing is parsed and the panel's flag keeps its old value, yet
        // the loading indicator is still hidden below.
        bool isSuccess = (bool)result["success"];
        if (isSuccess)
        {
            try
            {
                string friendsListResult = channelResponse.data["response"].ToString();
                // A missing is_durty or time_stamp key throws into the catch, which logs the reply
                // and marks the fetch failed.
                bool isDirty = (bool)channelResponse.data["response"]["is_durty"];
                string timestamp = channelResponse.data["response"]["time_stamp"].ToString();
                MainUpdates.instance.mainModel.friendsListModel.timeStamp = timestamp;
                updateFriendsList(friendsListResult);
                friendsListPanelView.isGetFriendsSuccess = true;
            }
            catch
            {
                UnityEngine.Debug.LogError("Invalid Friends list json: " + channelResponse.data.ToString());
                friendsListPanelView.isGetFriendsSuccess = false;
            }
        }
        ProgressLoadingUpdates.BroadcastHideMessage();
    }

    private void onGetExistingFriendsListError(ChannelResponse channelResponse)
    {
        UnityEngine.Debug.LogError("Got Friends list error :" + channelResponse.data.ToString());
        friendsListPanelView.isGetFriendsSuccess = false;
        ProgressLoadingUpdates.BroadcastHideMessage();
    }

    private void onGetExistingFriendsListTimeout(ChannelResponse channelResponse)
    {
        UnityEngine.Debug.LogError("Got Friends list timeout :" + channelResponse.data.ToString());
        friendsListPanelView.isGetFriendsSuccess = false;
        ProgressLoadingUpdates.BroadcastHideMessage();
    }

    private void updateFriendsList(string response)
    {
        FriendsListModel friendsListModel = JsonConvert.DeserializeObject<FriendsListModel>(response);
        // An empty list clears the previous pages, and a missing "friends_list" throws into the
        // caller's catch.
        if (friendsListModel.friendList.Count > 0)
        {
            // A fresh list is needed because SplitList appends to this field instead of replacing
            // it.
            this.friendsListModel = new List<FriendsListModel>();
            SplitList(friendsListModel);
        }
        else
        {
            this.friendsListModel = null;
        }
        friendsListPanelView.isGetFriendsSuccess = true;
    }

    /// <summary>
    /// Cuts the list into consecutive pages of size entries, the last page holding the remainder,
    /// and appends each to the field, which must already hold a list. For example, 45 friends with
    /// size 20 give ranges (0,20), (20,20) and (40,5), so pages of 20, 20 and 5. size must be
    /// positive, or the loop never advances.
    /// </summary>
    public void SplitList(FriendsListModel frdList, int size = 20)
    {
        List<List<FriendListModel>> frdsListModel = new List<List<FriendListModel>>();

        for (int i = 0; i < frdList.friendList.Count; i += size)
        {
            frdsListModel.Add(frdList.friendList.GetRange(i, Math.Min(size, frdList.friendList.Count - i)));
        }
        try
        {
            for (int i = 0; i < frdsListModel.Count; i++)
            {
                // Page models carry only friends; their time stamp and dirty flag keep default
                // values.
                FriendsListModel tempFriendListModel = new FriendsListModel();
                tempFriendListModel.friendList = new List<FriendListModel>();

                foreach (FriendListModel _frdList in frdsListModel[i])
                {
                    tempFriendListModel.friendList.Add(_frdList);
                }

                this.friendsListModel.Add(tempFriendListModel);
            }
        }
        catch
        {
        }
    }
}
