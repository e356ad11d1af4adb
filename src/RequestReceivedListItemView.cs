/*
 * Draws one received friend request row and sends the user's accept or reject choice.
 * renderReceivedList fills in the picture, name and level, and binds both buttons to the row's
 * userId. A click shows the progress overlay, destroys the row, remembers the userId and sends the
 * update request. A successful reply removes that user from the received list in the shared main
 * model and shows a snackbar. The reply, error and timeout handlers each call the hide broadcast.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json.Linq;

public class RequestReceivedListItemView : MonoBehaviour {

    public Image profilePic;
    public Sprite defaultProfilePic;
    public Text aliasName;
    public Text userLevel;
    public Button acceptButton;
    public Button rejectButton;
    string userID;

    public void renderReceivedList(RequestReceiveListModel requestReceiveListModel) {
        // A null model returns before activation, leaving the row's active state and buttons
        // untouched.
        if (requestReceiveListModel == null) return;
        this.gameObject.SetActive(true);
        // A non-empty picture URL loads in a coroutine on this component and arrives in
        // onLoadComplete; otherwise the default sprite is shown at once.
        if (!string.IsNullOrEmpty(requestReceiveListModel.profilePic)) {
            StartCoroutine(SpriteDownloader.instance.LoadSpriteFromURL(requestReceiveListModel.profilePic, onLoadComplete));
        } else {
            RenderImageView(profilePic, defaultProfilePic, false);
        }

        RenderTextView(aliasName, TruncateLongString.Format(requestReceiveListModel.aliasname, 10));
        if (requestReceiveListModel.level != null) {
            RenderTextView(userLevel, requestReceiveListModel.level.Value.ToString());
        } else {
            // A null level is passed on to the label renderer as null text.
            RenderTextView(userLevel, null);
        }

        // Old listeners are removed so a row rendered again sends one request per click. Each
        // lambda captures the model and reads its userId when clicked.
        acceptButton.onClick.RemoveAllListeners();
        rejectButton.onClick.RemoveAllListeners();
        acceptButton.onClick.AddListener(() => { onAcceptButtonClicked(requestReceiveListModel.userId); });
        rejectButton.onClick.AddListener(() => { onRejectButtonClicked(requestReceiveListModel.userId); });
    }

    void onLoadComplete(Sprite sprite) {
        RenderImageView(profilePic, sprite, false);
    }

    /// <summary>
    /// Swallows NullImageViewException so a missing image reference does not stop the rest of the
    /// row from rendering; RenderTextView does the same for labels.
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

    void onAcceptButtonClicked(string userId) {
        ProgressLoadingUpdates.BroadcastShowMessage();
        // Destroy takes effect at the end of the frame, so the lines after it still run and the
        // request is still sent.
        Destroy(gameObject);
        // Kept for updateRequestList, which runs from the reply handler.
        userID = userId;
        UpdateFriendRequestAPI updatefriendRequestAPI = new UpdateFriendRequestAPI();
        updatefriendRequestAPI
            .updateFriendRequestEvent(FriendListChannel.updateFriendRequest(userId, "accept")
                , updateAcceptEventReply
                , onRequestAcceptChannelOpenError
                , onRequestAcceptChannelOpenTimeout);
    }

    void updateAcceptEventReply(ChannelResponse resp) {
        Debug.Log("Got Accept frds req event Reply :" + resp.data);
        JObject message = resp.data;
        bool success = (bool)message["success"];
        if (success) {
            // Only a successful reply changes the model. A failed one just hides the overlay, and
            // the row stays removed from the screen.
            updateRequestList();
            BonusUpdates.BroadcastDynamicSnackbarMessage("You accepted friend request successfully");
        }
        ProgressLoadingUpdates.BroadcastHideMessage();
    }

    void onRequestAcceptChannelOpenError(ChannelResponse resp) {
        ProgressLoadingUpdates.BroadcastHideMessage();
    }

    void onRequestAcceptChannelOpenTimeout(ChannelResponse resp) {
        ProgressLoadingUpdates.BroadcastHideMessage();
    }

    void onRejectButtonClicked(string userId) {
        ProgressLoadingUpdates.BroadcastShowMessage();
        Destroy(gameObject);
        userID = userId;
        UpdateFriendRequestAPI updatefriendRequestAPI = new UpdateFriendRequestAPI();
        updatefriendRequestAPI
            .updateFriendRequestEvent(FriendListChannel.updateFriendRequest(userId, "reject")
                , updateRejectEventReply
                , onRequestRejectChannelOpenError
                , onRequestRejectChannelOpenTimeout);
    }

    void updateRejectEventReply(ChannelResponse resp) {
        Debug.Log("Got reject frds req event Reply :" + resp.data);
        JObject message = resp.data;
        bool success = (bool)message["success"];
        if (success) {
            updateRequestList();
            BonusUpdates.BroadcastDynamicSnackbarMessage("You rejected friend request");
        }
        ProgressLoadingUpdates.BroadcastHideMessage();
    }

    void onRequestRejectChannelOpenError(ChannelResponse resp) {
        ProgressLoadingUpdates.BroadcastHideMessage();
    }

    void onRequestRejectChannelOpenTimeout(ChannelResponse resp) {
        ProgressLoadingUpdates.BroadcastHideMessage();
    }

    /// <summary>
    /// Removes the entry for the stored userID from the main model's received list. Nothing happens
    /// if no userId was stored, and an exception from a missing model or list is swallowed.
    /// </summary>
    void updateRequestList() {
        try {
            if (!string.IsNullOrEmpty(userID)) {
                MainModel mainModel = MainUpdates.instance.mainModel;
                List<RequestReceiveListModel> FriendRequestReceivedList = mainModel.friendRequestReceivedListModel.friendRequestReceivedList;
                for (int i = 0; i < FriendRequestReceivedList.Count; i++) {
                    if (FriendRequestReceivedList[i].userId == userID) {
                        FriendRequestReceivedList.RemoveAt(i);
                    }
                }
                mainModel.friendRequestReceivedListModel.friendRequestReceivedList = FriendRequestReceivedList;
            }
        } catch { }
    }
}
