/*
 * Keeps the sent and received friend request lists in the shared main model current and hands them
 * to the sub-tab view for drawing. On enable it requests both lists, passing each stored
 * timestamp, and subscribes to request update messages. Network replies and update messages only
 * change the model and raise a per-list flag. Update, running every frame, pushes a flagged list
 * to requestSubTabSelection and clears the flag. Each request shows the progress overlay, and its
 * reply, error and timeout handlers each call the hide broadcast.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class RequestListPanelView : MonoBehaviour {

    public CanvasGroup canvasGroup;
    FriendRequestSentListModel frdRequestSentListModel;
    FriendRequestReceivedListModel frdRequestReceivedListModel;
    public RequestSubTabSelection requestSubTabSelection;
    /// <summary>
    /// Set by the reply and update handlers and cleared by Update. Several changes raised between
    /// two frames therefore lead to one redraw.
    /// </summary>
    bool gotRquestSentList = false;
    bool gotRquestReceivedList = false;
    BuddyListRequestUpdateDelegate buddyListRequestUpdateDelegate;

    void OnEnable() {
        requestSubTabSelection.renderRequestListTabsView();
        getFriendRequestSentList();
        getFriendRequestReceivedList();
        // A new delegate is created on each enable and registered for request update messages,
        // which go to onFriendListUpdateMessage.
        buddyListRequestUpdateDelegate = new BuddyListRequestUpdateDelegate(onFriendListUpdateMessage);
        PubSub.Subscribe(PubSubSubscriptionsType.BUDDY_LIST_REQUEST_UPDATE, buddyListRequestUpdateDelegate);
    }

    /// <summary>
    /// Reads the model each frame. A list is pushed only when its flag is set and its model is
    /// non-null, and the flag is cleared straight after so the sub-tab view gets it once.
    /// </summary>
    void Update() {
        MainModel mainModel = MainUpdates.instance.mainModel;
        frdRequestSentListModel = mainModel.friendRequestSentListModel;
        if (gotRquestSentList && frdRequestSentListModel != null) {
            requestSubTabSelection.onSentListTabUpdate(frdRequestSentListModel);
            gotRquestSentList = false;
        }
        frdRequestReceivedListModel = mainModel.friendRequestReceivedListModel;
        if (gotRquestReceivedList && frdRequestReceivedListModel != null) {
            requestSubTabSelection.onReceivedListTabUpdate(frdRequestReceivedListModel);
            gotRquestReceivedList = false;
        }
    }

    void onFriendListUpdateMessage(FriendRequestUpdateModel friendRequestUpdateModel) {
        if (friendRequestUpdateModel != null) {
            updateList(friendRequestUpdateModel);
        }
    }

    /// <summary>
    /// Applies a pushed status change. "accept" and "reject" remove the friend's entry from the
    /// sent list, and "cancel" removes it from the received list. Other statuses are ignored, and
    /// any exception is swallowed.
    /// </summary>
    void updateList(FriendRequestUpdateModel frdsRequestUpdate) {
        try {
            switch (frdsRequestUpdate.status) {
                case "accept": {
                    string frdUserId = frdsRequestUpdate.friendUserId;
                    updateSavedSentList(frdUserId);
                    break;
                }
                case "reject": {
                    string frdUserId = frdsRequestUpdate.friendUserId;
                    updateSavedSentList(frdUserId);
                    break;
                }
                case "cancel": {
                    string rejectedUserId = frdsRequestUpdate.friendUserId;
                    try {
                        List<RequestReceiveListModel> FriendRequestReceivedList = MainUpdates.instance.mainModel.friendRequestReceivedListModel.friendRequestReceivedList;
                        for (int i = 0; i < FriendRequestReceivedList.Count; i++) {
                            // A removed match flags the received list so Update redraws it.
                            if (FriendRequestReceivedList[i].userId == rejectedUserId) {
                                FriendRequestReceivedList.RemoveAt(i);
                                MainUpdates.instance.mainModel.friendRequestReceivedListModel.friendRequestReceivedList = FriendRequestReceivedList;
                                gotRquestReceivedList = true;
                            }
                        }
                    } catch { }
                    break;
                }
                default:
                    break;
            }
        } catch { }
    }

    /// <summary>
    /// Removes the entry whose userId matches from the stored sent list and flags the list for
    /// redraw. A missing model or list throws inside the try and is swallowed, leaving the flag
    /// unchanged.
    /// </summary>
    void updateSavedSentList(string userId) {
        try {
            List<RequestSentListModel> FriendRequestSentList = MainUpdates.instance.mainModel.friendRequestSentListModel.friendRequestSentList;
            for (int i = 0; i < FriendRequestSentList.Count; i++) {
                if (FriendRequestSentList[i].userId == userId) {
                    FriendRequestSentList.RemoveAt(i);
                    MainUpdates.instance.mainModel.friendRequestSentListModel.friendRequestSentList = FriendRequestSentList;
                    gotRquestSentList = true;
                }
            }
        } catch { }
    }

    /// <summary>
    /// Requests the sent list, passing the stored copy's timestamp. The reply carries is_durty and
    /// a new time_stamp, or one of the two failure callbacks runs instead.
    /// </summary>
    public void getFriendRequestSentList() {
        ProgressLoadingUpdates.BroadcastShowMessage();
        MainModel mainModel = MainUpdates.instance.mainModel;
        string timeStamp = mainModel.friendRequestSentListModel.timeStamp;
        GetFriendRequestSentListAPI getFriendRequestSentListAPI = new GetFriendRequestSentListAPI();
        getFriendRequestSentListAPI
            .getFriendRequestSentListEvent(FriendListChannel.getFriendRequestSentList(timeStamp)
                , getFriendRequestSentEventReply
                , onSentChannelOpenError
                , onSentChannelOpenTimeout);
    }

    /// <summary>
    /// With success true, the reply's time_stamp is stored first. If is_durty is true, the response
    /// is merged into the model through updateSentList; if false, the stored model is reused and
    /// flagged for redraw. Missing or malformed fields, or an exception from the merge, reach the
    /// catch, which logs and clears the flag. With success false nothing changes. The overlay is
    /// hidden afterwards in both cases.
    /// </summary>
    void getFriendRequestSentEventReply(ChannelResponse resp) {
        JObject message = resp.data;
        Debug.Log("Got frds request sent list Reply :" + resp.data);
        bool success = (bool)message["success"];
        if (success) {
            try {
                string response = resp.data["response"].ToString();
                bool isDurty = (bool)resp.data["response"]["is_durty"];
                string timeStamp = resp.data["response"]["time_stamp"].ToString();
                MainUpdates.instance.mainModel.friendRequestSentListModel.timeStamp = timeStamp;
                if (isDurty) {
                    updateSentList(response);
                } else {
                    frdRequestSentListModel = MainUpdates.instance.mainModel.friendRequestSentListModel;
                    gotRquestSentList = true;
                }
            } catch {
                Debug.Log("Invalid Frds Request sent list json: " + resp.data);
                gotRquestSentList = false;
            }
        }
        ProgressLoadingUpdates.BroadcastHideMessage();
    }

    /// <summary>
    /// Merges a dirty reply into the stored sent list. An empty incoming list clears the flag and
    /// changes nothing, not even the timestamp. With no stored list, the incoming entries are
    /// copied into a new list. Otherwise, only while friendsListModel is non-null, each incoming
    /// entry replaces the stored one with the same userId by removing it and then appending the new
    /// one. Updated entries therefore move to the end: stored [A, B] with incoming [A'] becomes [B,
    /// A'].
    /// </summary>
    void updateSentList(string response) {
        FriendRequestSentListModel friendRequestSentListModel = JsonConvert.DeserializeObject<FriendRequestSentListModel>(response);
        if (friendRequestSentListModel.friendRequestSentList.Count > 0) {
            MainModel mainModel = MainUpdates.instance.mainModel;
            FriendRequestSentListModel friendRequestSentList = mainModel.friendRequestSentListModel;
            if (friendRequestSentList.friendRequestSentList == null) {
                List<RequestSentListModel> reqSentLatestList = new List<RequestSentListModel>();
                for (int i = 0; i < friendRequestSentListModel.friendRequestSentList.Count; i++) {
                    reqSentLatestList.Add(friendRequestSentListModel.friendRequestSentList[i]);
                }
                mainModel.friendRequestSentListModel.friendRequestSentList = reqSentLatestList;
            } else if (mainModel.friendsListModel != null) {
                List<RequestSentListModel> reqSentLatestList = new List<RequestSentListModel>();
                reqSentLatestList = mainModel.friendRequestSentListModel.friendRequestSentList;
                for (int i = 0; i < friendRequestSentListModel.friendRequestSentList.Count; i++) {
                    string userId = friendRequestSentListModel.friendRequestSentList[i].userId;
                    for (int j = 0; j < reqSentLatestList.Count; j++) {
                        if (reqSentLatestList[j].userId == userId) {
                            reqSentLatestList.RemoveAt(j);
                        }
                    }
                    reqSentLatestList.Add(friendRequestSentListModel.friendRequestSentList[i]);
                }
                mainModel.friendRequestSentListModel.friendRequestSentList = reqSentLatestList;
            }
            // This runs in both branches, and also when friendsListModel is null and the stored
            // list is left as it was. It overwrites the timestamp the reply handler just stored.
            mainModel.friendRequestSentListModel.timeStamp = friendRequestSentListModel.timeStamp;
            frdRequestSentListModel = mainModel.friendRequestSentListModel;
            gotRquestSentList = true;
        } else {
            gotRquestSentList = false;
        }
    }

    /// <summary>
    /// Error and timeout only clear the flag and hide the overlay; the stored list and its
    /// timestamp stay as they were.
    /// </summary>
    void onSentChannelOpenError(ChannelResponse resp) {
        gotRquestSentList = false;
        ProgressLoadingUpdates.BroadcastHideMessage();
    }

    void onSentChannelOpenTimeout(ChannelResponse resp) {
        gotRquestSentList = false;
        ProgressLoadingUpdates.BroadcastHideMessage();
    }

    /// <summary>
    /// Same flow as getFriendRequestSentList, for the received list and with the received model's
    /// timestamp.
    /// </summary>
    public void getFriendRequestReceivedList() {
        ProgressLoadingUpdates.BroadcastShowMessage();
        MainModel mainModel = MainUpdates.instance.mainModel;
        string timeStamp = mainModel.friendRequestReceivedListModel.timeStamp;
        GetFriendRequestReceivedListAPI getFriendRequestReceivedListAPI = new GetFriendRequestReceivedListAPI();
        getFriendRequestReceivedListAPI
            .getFriendRequestReceivedListEvent(FriendListChannel.getFriendRequestReceivedList(timeStamp)
                , getFriendRequestReceivedEventReply
                , onReceivedChannelOpenError
                , onReceivedChannelOpenTimeout);
    }

    /// <summary>
    /// Mirrors the sent list reply handler. It writes the received model's timestamp and flag, and
    /// merges dirty replies through updateReceivedList.
    /// </summary>
    void getFriendRequestReceivedEventReply(ChannelResponse resp) {
        JObject message = resp.data;
        Debug.Log("Got frds request received list Reply :" + resp.data);
        bool success = (bool)message["success"];
        if (success) {
            try {
                string response = resp.data["response"].ToString();
                bool isDurty = (bool)resp.data["response"]["is_durty"];
                string timeStamp = resp.data["response"]["time_stamp"].ToString();
                MainUpdates.instance.mainModel.friendRequestReceivedListModel.timeStamp = timeStamp;
                if (isDurty) {
                    updateReceivedList(response);
                } else {
                    frdRequestReceivedListModel = MainUpdates.instance.mainModel.friendRequestReceivedListModel;
                    gotRquestReceivedList = true;
                }
            } catch {
                Debug.Log("Invalid Frds Request received list json: " + resp.data);
                gotRquestReceivedList = false;
            }
        }
        ProgressLoadingUpdates.BroadcastHideMessage();
    }

    /// <summary>
    /// Same merge as updateSentList, for received requests. An empty incoming list clears the flag,
    /// and a null stored list is replaced by a copy. Otherwise, with friendsListModel non-null,
    /// stored entries with a matching userId are removed and the incoming entry is appended at the
    /// end.
    /// </summary>
    void updateReceivedList(string response) {
        FriendRequestReceivedListModel friendRequestReceivedListModel = JsonConvert.DeserializeObject<FriendRequestReceivedListModel>(response);
        if (friendRequestReceivedListModel.friendRequestReceivedList.Count > 0) {
            MainModel mainModel = MainUpdates.instance.mainModel;
            FriendRequestReceivedListModel friendRequestReceivedList = mainModel.friendRequestReceivedListModel;
            if (friendRequestReceivedList.friendRequestReceivedList == null) {
                List<RequestReceiveListModel> reqReceivedLatestList = new List<RequestReceiveListModel>();
                for (int i = 0; i < friendRequestReceivedListModel.friendRequestReceivedList.Count; i++) {
                    reqReceivedLatestList.Add(friendRequestReceivedListModel.friendRequestReceivedList[i]);
                }
                mainModel.friendRequestReceivedListModel.friendRequestReceivedList = reqReceivedLatestList;
            } else if (mainModel.friendsListModel != null) {
                List<RequestReceiveListModel> reqReceivedLatestList = new List<RequestReceiveListModel>();
                reqReceivedLatestList = mainModel.friendRequestReceivedListModel.friendRequestReceivedList;
                for (int i = 0; i < friendRequestReceivedListModel.friendRequestReceivedList.Count; i++) {
                    string userId = friendRequestReceivedListModel.friendRequestReceivedList[i].userId;
                    for (int j = 0; j < reqReceivedLatestList.Count; j++) {
                        if (reqReceivedLatestList[j].userId == userId) {
                            reqReceivedLatestList.RemoveAt(j);
                        }
                    }
                    reqReceivedLatestList.Add(friendRequestReceivedListModel.friendRequestReceivedList[i]);
                }
                mainModel.friendRequestReceivedListModel.friendRequestReceivedList = reqReceivedLatestList;
            }
            mainModel.friendRequestReceivedListModel.timeStamp = friendRequestReceivedListModel.timeStamp;
            frdRequestReceivedListModel = mainModel.friendRequestReceivedListModel;
            gotRquestReceivedList = true;
        } else {
            gotRquestReceivedList = false;
        }
    }

    /// <summary>
    /// Failure leaves the received model untouched; only the flag and the overlay are reset.
    /// </summary>
    void onReceivedChannelOpenError(ChannelResponse resp) {
        gotRquestReceivedList = false;
        ProgressLoadingUpdates.BroadcastHideMessage();
    }

    void onReceivedChannelOpenTimeout(ChannelResponse resp) {
        gotRquestReceivedList = false;
        ProgressLoadingUpdates.BroadcastHideMessage();
    }

    /// <summary>
    /// Convert.ToSingle maps true to 1 and false to 0. The panel is then either fully visible and
    /// clickable, or invisible and letting clicks through.
    /// </summary>
    public void onSetCanvasGroup(bool isState) {
        canvasGroup.alpha = Convert.ToSingle(isState);
        canvasGroup.blocksRaycasts = isState;
    }
}
