/*
 * Slides the in-game friends list panel in from the left and back out, using DOTween to animate
 * its anchored position. onEnablePanelView shows an error message when the list is empty and
 * places the panel one width off-screen. It then activates the panel, renders the items through
 * the scroll view and wires the buttons before starting the half-second slide. onDisablePanel
 * reverses the slide and deactivates the object when the tween completes.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class GameplayFriendsListView : MonoBehaviour
{
    public GamePlayFrdsListScrollView gamePlayFriendsListPanelView;
    public RectTransform friendsListRectTr;
    public Button closeButton;
    public Button panelButton;
    /// <summary>
    /// Both positions are set in onEnablePanelView; onDisablePanel slides back to startPosition, so
    /// it depends on an earlier enable.
    /// </summary>
    Vector2 startPosition;
    Vector2 endPosition;

    public GameObject errorMsg;
    public Button shareAndInviteButton;

    public void onEnablePanelView(FriendsListModel friendsListModel, SelectedRoomModel selectedRoomModel, bool isChairEmpty)
    {
        try
        {
            if(friendsListModel == null)
            {
                // Returning inside the try ends the whole method, so a null model shows nothing.
                return;
            }
            if(friendsListModel.friendList==null||friendsListModel.friendList.Count==0)
            {
                errorMsg.SetActive(true);
            }
            else
            {
                errorMsg.SetActive(false);
            }
        }
        catch
        {
            Debug.Log("Error: onEnablePanelView");
        }
        // The off-screen start is the panel's own width to the left; a 600-wide panel starts at x
        // = -600 and slides to 0.
        startPosition = new Vector2(-friendsListRectTr.rect.width, 0f);
        endPosition = new Vector2(0f, 0f);
        friendsListRectTr.anchoredPosition = startPosition;
        gameObject.SetActive(true);
        gamePlayFriendsListPanelView.renderFriendsListView(friendsListModel.friendList, selectedRoomModel);
        onSetButtonListener(selectedRoomModel, isChairEmpty);
        friendsListRectTr.DOAnchorPos(endPosition, 0.5f).SetEase(Ease.InOutSine);
    }

    public void onDisablePanel()
    {
        friendsListRectTr.DOAnchorPos(startPosition, 0.5f).SetEase(Ease.InOutSine).OnComplete(onHideComplete);
    }

    void onSetButtonListener(SelectedRoomModel selectedRoomModel, bool isChairEmpty)
    {
        closeButton.onClick.RemoveAllListeners();
        closeButton.onClick.AddListener(onCloseClicked);

        panelButton.onClick.RemoveAllListeners();
        panelButton.onClick.AddListener(onCloseClicked);

        // Share-and-invite appears only when a room is selected and a chair is empty; the listener
        // is rebound each time to the current room.
        if(selectedRoomModel!=null && isChairEmpty)
        {
            shareAndInviteButton.gameObject.SetActive(true);
            shareAndInviteButton.onClick.RemoveAllListeners();
            shareAndInviteButton.onClick.AddListener(() =>
            {
                onShareAndInviteClicked(selectedRoomModel);
            });
        }
        else
        {
            shareAndInviteButton.gameObject.SetActive(false);
        }
    }

    void onHideComplete()
    {
        // Runs on the slide-out tween's completion, so the panel stays visible while it animates
        // away.
        gameObject.SetActive(false);
    }

    #region BUTTON LISTENER
    void onCloseClicked()
    {
        EffectsUpdates.BroadcastButtonClickSound();
        onDisablePanel();
    }

    void onShareAndInviteClicked(SelectedRoomModel selectedRoomModel)
    {
        Debug.Log("Share and invite clicked....");
        MainModel mainModel = MainUpdates.instance.mainModel;
        bool inviteFriendPopUp = mainModel.isPopupDisabled;
        ReferralBonusModel referralBonusModel = mainModel.userBonusModel.referralBonusModel;
        // Same choice as the row invite: a pop-up when a referral bonus exists and pop-ups are
        // enabled, otherwise a direct cash-game invitation.
        if (referralBonusModel != null && !inviteFriendPopUp)
        {
            PopUpUpdates.BroadcastShowInvitePopUpView(selectedRoomModel);
        }
        else
        {
            BranchInvitation.inviteToCashGame(selectedRoomModel.getRoomId(), selectedRoomModel.getSubRoomId(),
                selectedRoomModel.getMinBuyIn(), selectedRoomModel.getMaxPlayerCount());
            BranchEvent.sendEvent("Invite To Cash Game");
        }
    }

    #endregion
}
