/*
 * Slides another player's profile panel in from the left and out again, and offers a friend
 * request. onEnablePanel stores the shown user's id and either hides the add-friend button for the
 * player's own profile or sets its state from friendStatus. It then renders the header and stats
 * children and tweens the panel in. The close and background buttons tween it back and deactivate
 * it on completion. A successful friend-request reply sets a flag that Update turns into a
 * disabled "Request sent" button on the next frame.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Newtonsoft.Json.Linq;

public class GameplayUserProfileView : MonoBehaviour
{
    public GameplayUserProfileInfo gameplayUserProfileInfo;
    public GameplayPlayerStatsInfo gameplayPlayerStatsInfo;
    public RectTransform userProfileRectTr;
    public Button closeButton;
    public Button panelButton;
    public Button addFriendsButton;
    public Text addButtonText;
    Vector2 startPosition;
    Vector2 endPosition;
    string userId;
    /// <summary>
    /// Set by a successful add-friend reply and consumed by Update, so the button text changes in
    /// the frame after the reply.
    /// </summary>
    private bool isFriendsReqSent;

    /// <summary>
    /// Ons the enable panel.
    /// </summary>
    /// <param name="profile">Profile.</param>
    public void onEnablePanel(GameplayProfile profile)
    {
        userId = profile.userLeaderboardRanks.userId;
        string mUserId = MainUpdates.instance.mainModel.userProfile.userId;
        // Comparing against the signed-in user's id hides the add-friend button on the player's
        // own profile.
        if (mUserId.Equals(userId))
        {
            addFriendsButton.gameObject.SetActive(false);
        }
        else
        {
            checkRequestSentStatus(profile.friendStatus);
            addFriendsButton.gameObject.SetActive(true);
        }
        
        // The start position is one panel width to the left; for example, a 600-wide panel starts
        // at x = -600 and slides to x = 0. Hiding tweens back to this stored start.
        startPosition = new Vector2(x: -(userProfileRectTr.rect.width), y: 0.0f);
        endPosition = new Vector2(x: 0.0f, y: 0.0f);
        userProfileRectTr.anchoredPosition = startPosition;
        gameObject.SetActive(true);
        gameplayUserProfileInfo.renderUserProfileInfo(profile);
        gameplayPlayerStatsInfo.renderPlayerStatsInfo(profile);
        userProfileRectTr.DOAnchorPos(endPosition, 0.5f).SetEase(Ease.OutCubic);
        onSetCloseButtonListener();
    }


    /// <summary>
    /// Ons the disable panel.
    /// </summary>
    public void onDisablePanel()
    {
        // Relies on startPosition set by onEnablePanel. The object is deactivated only once the
        // 0.5 s tween completes.
        userProfileRectTr.DOAnchorPos(startPosition, 0.5f).SetEase(Ease.OutCubic).OnComplete(onHideComplete);
    }

    /// <summary>
    /// Ons the set close button listener.
    /// </summary>
    private void onSetCloseButtonListener()
    {
        closeButton.onClick.RemoveAllListeners();
        closeButton.onClick.AddListener(onCloseClicked);
        panelButton.onClick.RemoveAllListeners();
        panelButton.onClick.AddListener(onCloseClicked);
    }

    /// <summary>
    /// Ons the hide complete.
    /// </summary>
    void onHideComplete()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Ons the close clicked.
    /// </summary>
    void onCloseClicked()
    {
        EffectsUpdates.BroadcastButtonClickSound();
        onDisablePanel();
    }

    private void checkRequestSentStatus(string status)
    {
        addFriendsButton.onClick.RemoveAllListeners();
        // Statuses not listed here keep the button text and interactable state from the previous
        // profile, with no click listener, since listeners were removed above.
        if (status.Equals("both_are_not_friends") || status.Equals("cancel") || status.Equals("reject"))
        {
            addButtonText.text = "Add Friends";
            addFriendsButton.interactable = true;
            addFriendsButton.onClick.AddListener(onAddFriendsClicked);
        }
        else if (status.Equals("pending"))
        {
            addFriendsButton.interactable = false;
            addButtonText.text = "Request Sent";
        }
        else if (status.Equals("accept"))
        {
            addFriendsButton.interactable = false;
            addButtonText.text = "Friends";
        }
    }

    private void onAddFriendsClicked()
    {
        if (!string.IsNullOrEmpty(userId))
        {
            ProgressLoadingUpdates.BroadcastShowMessage();
            // Disabling the button blocks repeat requests while one is pending.
            addFriendsButton.interactable = false;
            new AddFriendsAPI().addFriendsEvent(FriendListChannel.addFriendsRequest(userId),
                                                addFriendsEventReply,
                                                onChannelOpenError,
                                                onChannelOpenTimeout
                                                );
        }
    }


    /// <summary>
    /// add friends response
    /// </summary>
    private void addFriendsEventReply(ChannelResponse resp)
    {
        var data = resp.data;
        bool success = (bool)data["success"];
        if (success)
        {
            // Only a success reply sets the flag, and the snackbar names the alias read from the
            // reply.
            isFriendsReqSent = true;
            string aliasName = resp.data["response"]["friend_request_result"]["alias"].ToString();
            BonusUpdates.BroadcastDynamicSnackbarMessage($"Request successfully sent to your friend {aliasName}");
        }
        // The loading indicator is hidden for both success and failure replies.
        ProgressLoadingUpdates.BroadcastHideMessage();
    }

    /// <summary>
    /// handle when opening channel fails 
    /// </summary>
    private void onChannelOpenError(ChannelResponse resp)
    {
        ProgressLoadingUpdates.BroadcastHideMessage();
        isFriendsReqSent = false;
    }

    /// <summary>
    /// handle when opening channel gets timeout 
    /// </summary>
    private void onChannelOpenTimeout(ChannelResponse resp)
    {
        ProgressLoadingUpdates.BroadcastHideMessage();
        isFriendsReqSent = false;
    }


    private void Update()
    {
        if (isFriendsReqSent)
        {
            addButtonText.text = "Request sent";
            addFriendsButton.interactable = false;
            isFriendsReqSent = false;
        }
    }
}
