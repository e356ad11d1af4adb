/*
 * Opens the in-game friends list when a GAMEPLAY_FRIENDS_LIST pop-up is published, fetching the
 * list from the server and handing it to a GameplayFriendsListView that is created on first use.
 * Server callbacks only store the parsed model and set renderFriendsList. Update then creates and
 * renders the view, and it also closes the panel after a gameplay timeout. TableView events feed
 * in seat state: the chair-empty flag is kept for the next render, and the panel is closed once
 * the local player is seated and the current chair has possible actions.
 */
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;

public delegate void GamePlayFriendsListRequest();
public class GameplayFriendsList : MonoBehaviour
{
    /// <summary>
    /// Replaced on every server reply, even a failed one, and kept between openings; Update creates
    /// the view as soon as it is non-null.
    /// </summary>
    FriendsListModel friendsListModel = null;
    GameplayFriendsListView gameplayFriendsListView = null;
    GameplayProfile lastGameplayProfile;
    bool isGameplayTimeOut;
    PopUpDelegate popUpDelegate;
    /// <summary>
    /// Render request consumed by Update; cleared after one render, or on a parse error, error
    /// reply or timeout.
    /// </summary>
    bool renderFriendsList = false;
    SelectedRoomModel selectedRoomModel;
    bool isChairEmpty = false;

    #region START METHODS

    private void OnEnable()
    {
        // Each subscription builds a new delegate, and OnDisable removes an equal one; this works
        // because delegate equality compares target and method.
        TableView.onCurrentPlayerGameState += new TableView.CurrentPlayerGameState(onCurrentPlayerGameStateUpdate);
        TableView.onAdditionalAction += new TableView.AdditionalAction(onAddtionalActionUpdate);
        TableView.onGameplayTimedout += new TableView.GameplayTimedout(onGameplayTimedout);

        popUpDelegate = new PopUpDelegate(onPopUpRequest);
        PubSub.Subscribe(PubSubSubscriptionsType.POP_UP, popUpDelegate);
    }

    private void OnDisable()
    {
        TableView.onCurrentPlayerGameState -= new TableView.CurrentPlayerGameState(onCurrentPlayerGameStateUpdate);
        TableView.onAdditionalAction -= new TableView.AdditionalAction(onAddtionalActionUpdate);
        TableView.onGameplayTimedout -= new TableView.GameplayTimedout(onGameplayTimedout);
    }
    #endregion

    #region PUBSUB EVENTS

    public void onPopUpRequest(PopUpModel popUpModel)
    {
        if (popUpModel.popUpType == PopUpType.GAMEPLAY_FRIENDS_LIST)
        {
            // The pop-up data must be a SelectedRoomModel, or the cast throws; it is kept for the
            // next render and for the invite buttons.
            selectedRoomModel = (SelectedRoomModel)popUpModel.data;
            getFriendsList();
        }
    }

    public void onAddtionalActionUpdate(string roomId, bool isRoomFull, string subRoomId, string roomStatus, SelectedRoomType roomType, int? myChairIndex, bool isChairEmpty)
    {
        this.isChairEmpty = isChairEmpty;
    }

    #endregion

    #region FRIENDS LIST API

    void Update()
    {
        if (friendsListModel != null)
        {
            if (gameplayFriendsListView == null)
            {
                // Built once, under this object, the first time any reply has produced a model.
                gameplayFriendsListView = RuntimeObjectGenetor.GenerateAndAssignComponent<GameplayFriendsListView>("GamePlayFriendsListPanelView", transform);
            }
            if (renderFriendsList == true)
            {
                // The response callback only sets the flag; rendering happens here, and the flag
                // is reset so each successful reply renders once.
                gameplayFriendsListView.onEnablePanelView(friendsListModel, selectedRoomModel, isChairEmpty);
                renderFriendsList = false;
            }
        }

        if (isGameplayTimeOut == true)
        {
            // The timeout flag is cleared even when no panel is showing, so a later opening isn't
            // closed by a stale timeout.
            if (gameplayFriendsListView != null && gameplayFriendsListView.gameObject.activeInHierarchy)
            {
                gameplayFriendsListView.onDisablePanel();
            }
            isGameplayTimeOut = false;
        }
    }

    #endregion

    #region EVENTS

    void onCurrentPlayerGameStateUpdate(SubRoomState state, ChairsRenderingData chairsRenderingData)
    {
        // Closes the panel only when the local player holds a seat, the view exists and is
        // visible, and the current chair has at least one possible action.
        if (state.myChairIndex.HasValue && gameplayFriendsListView != null && state.currentChair.possibleActions != null && state.currentChair.possibleActions.Count > 0 && gameplayFriendsListView.gameObject.activeInHierarchy)
        {
            gameplayFriendsListView.onDisablePanel();
        }
    }

    void onGameplayTimedout()
    {
        isGameplayTimeOut = true;
    }

    #endregion

    #region FRIENDS LIST API

    public void getFriendsList()
    {
        FriendsListAPI friendsListApi = new FriendsListAPI();
        MainModel mainModel = MainUpdates.instance.mainModel;
        // Replaces the shared main model's friend list with an empty list before the request is
        // sent.
        mainModel.friendsListModel.friendList = new List<FriendListModel>();
        string timeStamp = mainModel.friendsListModel.timeStamp;
        friendsListApi.getFriendsListEvent(FriendListChannel.getFriendsList(null), friendListResp, frdListError, frdListTimeout);
    }

    void friendListResp(ChannelResponse channelResponse)
    {
        // Set before the status check, so a reply without success still leaves a non-null, empty
        // model for Update.
        friendsListModel = new FriendsListModel();

        JObject friendListResponse = channelResponse.data as JObject;
        Debug.Log("Got frds list Reply :" + channelResponse.data.ToString());
        bool status = (bool)friendListResponse["success"];
        if (status == true)
        {
            try
            {
                string response = channelResponse.data["response"].ToString();
                // Only the nested response token is deserialized; any parse failure is logged and
                // leaves the render flag off.
                friendsListModel = JsonConvert.DeserializeObject<FriendsListModel>(response);
                renderFriendsList = true;
            }
            catch
            {
                Debug.LogError("Invalid Friends list json: " + channelResponse.data.ToString());
                renderFriendsList = false;
            }
        }
    }

    void updateFrdsList(string response)
    {
        // Merges a reply into the shared main model's list and requests a render. Because the list
        // is replaced with an empty one just below, the null branch does not run; the append
        // branch copies the reply into that empty list, so a reply with 3 friends leaves exactly
        // those 3.
        FriendsListModel responseFriendsListModel = JsonConvert.DeserializeObject<FriendsListModel>(response);
        MainModel mainModel = MainUpdates.instance.mainModel;
        mainModel.friendsListModel.friendList = new List<FriendListModel>();

        if (responseFriendsListModel.friendList.Count > 0)
        {
            if (mainModel.friendsListModel.friendList == null)
            {
                List<FriendListModel> friendListModel = new List<FriendListModel>();
                for (int i = 0; i < responseFriendsListModel.friendList.Count; i++)
                {
                    friendListModel.Add(responseFriendsListModel.friendList[i]);
                }
                mainModel.friendsListModel.friendList = friendListModel;
            }
            else
            {
                if (mainModel.friendsListModel != null)
                {
                    List<FriendListModel> friendListModel = new List<FriendListModel>();
                    friendListModel = mainModel.friendsListModel.friendList;
                    for (int i = 0; i < responseFriendsListModel.friendList.Count; i++)
                    {
                        friendListModel.Add(responseFriendsListModel.friendList[i]);
                    }
                    mainModel.friendsListModel.friendList = friendListModel;
                }
            }
            // The timestamp is taken only when the reply carried at least one friend.
            mainModel.friendsListModel.timeStamp = responseFriendsListModel.timeStamp;
        }

        // The view then renders the shared main model itself, not a copy.
        friendsListModel = mainModel.friendsListModel;
        renderFriendsList = true;
    }

    void frdListError(ChannelResponse resp)
    {
        Debug.LogError("Got Friends list error :" + resp.data.ToString());
        // Errors and timeouts only log and cancel rendering; the panel is not opened.
        renderFriendsList = false;
    }

    void frdListTimeout(ChannelResponse resp)
    {
        Debug.LogError("Got Friends list timeout :" + resp.data.ToString());
        renderFriendsList = false;
    }

    #endregion
}
