/*
 * Draws one sent friend request row and lets the user cancel it. A request whose status is
 * "reject" shows a rejected tag instead of the cancel button. Otherwise, a cancel click sends a
 * cancel update, destroys the row and asks the owning RequestSentListView to restore its saved
 * scroll position. A successful reply removes that user from the sent list in the shared main
 * model and shows a snackbar.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json.Linq;

public class RequestSentListItemView : MonoBehaviour {

    public Image profilePic;
    public Sprite defaultProfilePic;
    public Text aliasName;
    public Text userLevel;
    public Button cancelButton;
    public GameObject rejectedTag;
    string userID;
    RequestSentListView requestSentListView;

    public void renderSentList(RequestSentListModel requestSentListModel, RequestSentListView requestSentListView) {
        // Stored before the null check, so the owner reference is set even when the model is null
        // and nothing is drawn.
        this.requestSentListView = requestSentListView;
        if (requestSentListModel == null) return;
        this.gameObject.SetActive(true);
        if (!string.IsNullOrEmpty(requestSentListModel.profilePic)) {
            StartCoroutine(SpriteDownloader.instance.LoadSpriteFromURL(requestSentListModel.profilePic, onLoadComplete));
        } else {
            RenderImageView(profilePic, defaultProfilePic, false);
        }

        RenderTextView(aliasName, TruncateLongString.Format(requestSentListModel.aliasname, 10));
        if (requestSentListModel.level != null) {
            RenderTextView(userLevel, requestSentListModel.level.Value.ToString());
        } else {
            RenderTextView(userLevel, null);
        }

        // Listeners are cleared before the branch, so a rejected row's hidden button is left with
        // none.
        cancelButton.onClick.RemoveAllListeners();
        if (requestSentListModel.requestStatus.Equals("reject")) {
            cancelButton.gameObject.SetActive(false);
            rejectedTag.SetActive(true);
        } else {
            cancelButton.gameObject.SetActive(true);
            rejectedTag.SetActive(false);
            cancelButton.onClick.AddListener(() => { onCancelButtonClicked(requestSentListModel.userId); });
        }
    }

    void onCancelButtonClicked(string userID) {
        ProgressLoadingUpdates.BroadcastShowMessage();
        this.userID = userID;
        UpdateFriendRequestAPI updatefriendRequestAPI = new UpdateFriendRequestAPI();
        updatefriendRequestAPI
            .updateFriendRequestEvent(FriendListChannel.updateFriendRequest(userID, "cancel")
                , updateCancelEventReply
                , onChannelOpenError
                , onChannelOpenTimeout);
        // Destroy is deferred to the end of the frame. onRebuildScrollRect writes back the scroll
        // value last recorded by the owner's scroll listener.
        Destroy(gameObject);
        requestSentListView.onRebuildScrollRect();
    }

    void updateCancelEventReply(ChannelResponse resp) {
        Debug.Log("Got cancel frds req event Reply :" + resp.data);
        JObject message = resp.data;
        bool success = (bool)message["success"];
        if (success) {
            updateRequestList();
            BonusUpdates.BroadcastDynamicSnackbarMessage("Your's friend request cancelled successfully");
        }
        ProgressLoadingUpdates.BroadcastHideMessage();
    }

    /// <summary>
    /// Removes the sent list entry matching the stored userID. It does nothing without one, and
    /// swallows exceptions from a missing model or list.
    /// </summary>
    void updateRequestList() {
        try {
            if (!string.IsNullOrEmpty(userID)) {
                MainModel mainModel = MainUpdates.instance.mainModel;
                List<RequestSentListModel> FriendRequestSentList = mainModel.friendRequestSentListModel.friendRequestSentList;
                for (int i = 0; i < FriendRequestSentList.Count; i++) {
                    if (FriendRequestSentList[i].userId == userID) {
                        FriendRequestSentList.RemoveAt(i);
                    }
                }
                mainModel.friendRequestSentListModel.friendRequestSentList = FriendRequestSentList;
            }
        } catch { }
    }

    void onChannelOpenError(ChannelResponse resp) {
        ProgressLoadingUpdates.BroadcastHideMessage();
    }

    void onChannelOpenTimeout(ChannelResponse resp) {
        ProgressLoadingUpdates.BroadcastHideMessage();
    }

    void onLoadComplete(Sprite sprite) {
        RenderImageView(profilePic, sprite, false);
    }

    /// <summary>
    /// Swallows the missing-image exception here, and the missing-label exception in
    /// RenderTextView, so one absent reference does not stop the row from rendering.
    /// </summary>
    void RenderImageView(Image image, Sprite sprite, bool disable) {
        try {
            ImageView.Render(image, sprite, null, disable);
        } catch (NullImageViewException) {

        }
    }

    void RenderTextView(Text text, string message) {
        try {
            TextView.Render(text, message);
        } catch (NullTextLabelException) {
        }
    }
}
