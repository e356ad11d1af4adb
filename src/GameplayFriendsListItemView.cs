/*
 * Renders one row of the in-game friends list and handles its join and invite actions.
 * renderFriendListItem fills in the picture, name and level. It then sets the online status and
 * wires the buttons from the friend's roomModel and the sub-room the player currently sits in.
 * Joining plays a click sound and checks chips, and golds for non-cash games, against the room's
 * requirements. It then either shows a purchase prompt, or leaves the current sub-room, stores a
 * new SelectedRoomModel in the main model and loads the Gameplay scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameplayFriendsListItemView : MonoBehaviour
{
    public Image profilePic;
    public Sprite defaultProfilePic;

    public Text aliasName;
    public Text userLevel;
    public Color onlineStatusColor;
    public Color offlineStatusColor;
    public Button joinButton;
    public Button inviteButton;

    public Image statusGlowIcon;
    public Sprite onlineGlowIcon;
    public Sprite offlineGlowIcon;
    public Text userStatusText;
    public Text joinButtonText;
    public Image listItemBg;
    public Toggle toggleButton;


    /// <summary>
    /// The room the friend is in, taken from the friend model on each render; null means there is
    /// nothing to join.
    /// </summary>
    JoinRoomModel roomModel = null;

    #region RENDER METHODS

    public void renderFriendListItem(FriendListModel friendListModel, SelectedRoomModel selectedRoomModel, GamePlayFrdsListScrollView gamePlayFrdsListScrollView)
    {
        gameObject.SetActive(true);
        roomModel = friendListModel.roomModel;
        if (!string.IsNullOrEmpty(friendListModel.profilePic))
        {
            // The picture loads asynchronously and onLoadComplete swaps it in.
            // GamePlayFrdsListScrollView.onStopItemCoroutines can stop this download before it
            // finishes.
            StartCoroutine(SpriteDownloader.instance.LoadSpriteFromURL(friendListModel.profilePic, onLoadComplete));
        }
        else
        {
            RenderImageView(profilePic, defaultProfilePic, false);
        }
        // The alias is shortened by TruncateLongString with a limit of 10.
        RenderTextView(aliasName, TruncateLongString.Format(friendListModel.aliasname, 10));
        if (friendListModel.level.HasValue)
        {
            RenderTextView(userLevel, friendListModel.level.Value.ToString());
        }
        else
        {
            // A missing level passes a null message to the label.
            RenderTextView(userLevel, null);
        }
        setToggleButtonListener();
        setJoinButtonListeners(friendListModel.onlineStatus, friendListModel.userId, selectedRoomModel);
    }

    void setToggleButtonListener()
    {
        toggleButton.onValueChanged.RemoveAllListeners();
        toggleButton.onValueChanged.AddListener((value) =>
        {
            onToggleItemClicked();
        });
    }

    void onToggleItemClicked()
    {
    }

    void setJoinButtonListeners(bool isOnline, string userID, SelectedRoomModel selectedRoomModel)
    {
        // Id of the sub-room the player sits in, compared below with the friend's room so a friend
        // at the same table is not joinable.
        string currentJoinedRoomId = TableSelectedRoomUpdates.getSubRoomId();
        if (isOnline)
        {
            // A join listener is attached only in the last branch. A friend with no room, or in
            // the player's own sub-room, gets the offline colour and no new listener.
            if (roomModel == null)
            {
                joinButtonText.color = offlineStatusColor;
            }
            else if (currentJoinedRoomId.Equals(roomModel.subRoomId))
            {
                joinButtonText.color = offlineStatusColor;
            }
            else
            {
                joinButtonText.color = onlineStatusColor;
                joinButton.onClick.RemoveAllListeners();
                joinButton.onClick.AddListener(() =>
                {
                    onJoinButtonClicked(userID);
                });
            }
            // Status text, colour and glow sprite follow onlineStatus alone, whatever the join
            // state.
            userStatusText.text = "ONLINE";
            userStatusText.color = onlineStatusColor;
            statusGlowIcon.sprite = onlineGlowIcon;
        }
        else
        {
            joinButtonText.color = offlineStatusColor;
            userStatusText.text = "OFFLINE";
            userStatusText.color = offlineStatusColor;
            statusGlowIcon.sprite = offlineGlowIcon;
        }

        // With a selected room, the invite handler is bound to that room for
        // onInviteButtonClicked.
        if (selectedRoomModel != null)
        {
            inviteButton.gameObject.SetActive(false);
            inviteButton.onClick.RemoveAllListeners();
            inviteButton.onClick.AddListener(() =>
            {
                onInviteButtonClicked(selectedRoomModel);
            });
        }
        else
        {
            inviteButton.gameObject.SetActive(false);
        }
    }

    #endregion

    #region BUTTON CLICK METHODS

    void onJoinButtonClicked(string userId)
    {
        if (roomModel != null)
        {
            // A null room means the friend is in no room, so the click does nothing.
            checkChipsAndGoldstoJoin(roomModel);
        }
    }

    void onInviteButtonClicked(SelectedRoomModel selectedRoomModel)
    {
        MainModel mainModel = MainUpdates.instance.mainModel;
        bool inviteFriendPopUp = mainModel.isPopupDisabled;
        ReferralBonusModel referralBonusModel = mainModel.userBonusModel.referralBonusModel;
        // With a referral bonus and pop-ups enabled, the invite pop-up is shown. Otherwise a
        // cash-game invitation is created directly from the room's ids, buy-in and player count,
        // and an event is sent.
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

    #region IMAGE AND TEXT RENDER METHODS

    void onLoadComplete(Sprite sprite)
    {
        RenderImageView(profilePic, sprite, false);
    }

    void RenderImageView(Image image, Sprite sprite, bool disable)
    {
        try
        {
            // Any NullImageViewException from ImageView.Render is swallowed so the rest of the row
            // still renders.
            ImageView.Render(image, sprite, null, disable);
        }
        catch (NullImageViewException)
        {
        }
    }

    void RenderTextView(Text text, string message)
    {
        try
        {
            TextView.Render(text, message);
        }
        catch (NullTextLabelException)
        {
        }
    }

    #endregion

    #region GAME ENTRY CONDITION CHECK METHODS

    void checkChipsAndGoldstoJoin(JoinRoomModel roomModel)
    {
        EffectsUpdates.BroadcastButtonClickSound();
        // Only the exact string cash_game counts as a cash game; any other gameType, including
        // null, takes the tournament path.
        if (roomModel.gameType == "cash_game")
        {
            renderCashGameView(roomModel);
        }
        else
        {
            renderTournamentView(roomModel);
        }
    }

    void renderTournamentView(JoinRoomModel tournamentRoomModel)
    {
        // Tournaments need both chips for the buy-in and golds. Chips are checked first, so a
        // player short on both is only prompted for chips.
        if (!hasEnoughChipsToJoin(tournamentRoomModel.minBuyIn))
        {
            BroadcastRecommededChipsIAPs(tournamentRoomModel.minBuyIn);
        }
        else if (!hasEnoughGoldsToJoin(tournamentRoomModel.goldsRequired))
        {
            BroadcastRecommededGoldsIAPs(tournamentRoomModel.goldsRequired);
        }
        else
        {
            GoToGameplay(tournamentRoomModel);
        }
    }

    void renderCashGameView(JoinRoomModel cashGameRoomModel)
    {
        if (!hasEnoughChipsToJoin(cashGameRoomModel.minBuyIn))
        {
            BroadcastRecommededChipsIAPs(cashGameRoomModel.minBuyIn);
        }
        else
        {
            GoToGameplay(cashGameRoomModel);
        }
    }

    #endregion

    #region GAMEPLAY

    void GoToGameplay(JoinRoomModel roomModel)
    {
        // The player leaves the current table and sub-room before the new room is stored and the
        // scene switches.
        leaveSubRoom();
        SelectedRoomModel selectedRoomModel = getSelectedRoomModel(roomModel);
        MainModel mainModel = MainUpdates.instance.mainModel;
        mainModel.selectedRoomModel = selectedRoomModel;
        SceneManager.LoadScene("Gameplay");
    }

    void leaveSubRoom()
    {
        // leaveTable is sent before leave, both with the current sub-room id and room type.
        SubRoomChannel.leaveTable(TableSelectedRoomUpdates.getSubRoomId(), TableSelectedRoomUpdates.getRoomType());
        SubRoomChannel.leave(TableSelectedRoomUpdates.getSubRoomId(), TableSelectedRoomUpdates.getRoomType());
    }

    SelectedRoomModel getSelectedRoomModel(JoinRoomModel roomModel)
    {
        MainModel mainModel = MainUpdates.instance.mainModel;
        SelectedRoomInfoModel selectedRoomInfoModel = new SelectedRoomInfoModel();
        // Besides returning the SelectedRoomModel, this writes a matching SelectedRoomInfoModel
        // into the main model, with only one of its cash-game or tournament sub-models set.
        if (roomModel.gameType == "cash_game")
        {
            selectedRoomInfoModel.selectedRoomType = SelectedRoomType.CASH_GAME;
            selectedRoomInfoModel.cashGameRoomModel = new CashGameRoomModel();
            selectedRoomInfoModel.cashGameRoomModel.subRoomId = roomModel.subRoomId;
            selectedRoomInfoModel.cashGameRoomModel.maxBuyIn = roomModel.maxBuyIn;
            selectedRoomInfoModel.cashGameRoomModel.maxPlayersCount = roomModel.maxPlayersCount;
            selectedRoomInfoModel.cashGameRoomModel.roomId = roomModel.id;
            selectedRoomInfoModel.cashGameRoomModel.minBuyIn = roomModel.minBuyIn;
            selectedRoomInfoModel.cashGameRoomModel.tableSpeed = roomModel.tableSpeed;
            selectedRoomInfoModel.tournamentRoomModel = null;
            mainModel.selectedRoomInfoModel = selectedRoomInfoModel;
            return new SelectedRoomModel(roomModel.id, roomModel.subRoomId, roomModel.maxPlayersCount, roomModel.minBuyIn, SelectedRoomType.CASH_GAME);
        }
        else
        {
            selectedRoomInfoModel.selectedRoomType = SelectedRoomType.TOURNAMENT;
            selectedRoomInfoModel.cashGameRoomModel = null;
            selectedRoomInfoModel.tournamentRoomModel = new TournamentRoomModel();
            selectedRoomInfoModel.tournamentRoomModel.roomId = roomModel.id;
            selectedRoomInfoModel.tournamentRoomModel.subRoomId = roomModel.subRoomId;
            selectedRoomInfoModel.tournamentRoomModel.maxPlayersCount = roomModel.maxPlayersCount;
            // The tournament model takes minBuyIn as its buyIn; maxBuyIn is carried only for cash
            // games.
            selectedRoomInfoModel.tournamentRoomModel.buyIn = roomModel.minBuyIn;
            selectedRoomInfoModel.tournamentRoomModel.tableSpeed = roomModel.tableSpeed;
            mainModel.selectedRoomInfoModel = selectedRoomInfoModel;
            return new SelectedRoomModel(roomModel.id, roomModel.subRoomId, roomModel.maxPlayersCount, roomModel.minBuyIn, SelectedRoomType.TOURNAMENT);
        }
    }

    void BroadcastRecommededChipsIAPs(long? buyIn)
    {
        try
        {
            MainModel mainModel = MainUpdates.instance.mainModel;
            UserProfile userProfile = mainModel.userProfile;
            // Looks for packs covering the shortfall: a buy-in of 5000 with 1200 chips asks for
            // packs with more than 3800 chips.
            List<IAPModel> iaps = mainModel.iapsModel.getIAPsWithChipsGreaterThanValue(buyIn.Value - userProfile.chips.Value);
            PopUpUpdates.BroadcastShowNotEnoughChipsToJoinView(new NotEnoughsAmountToJoinRoom(userProfile.chips.Value, buyIn.Value, iaps, NotEnoughsAmountToJoinRoom.IAPType.CHIPS_IAP, NotEnoughsAmountToJoinRoom.NotEnoughScreenType.NOT_ENOUGH_FOR_ROOM_ENTRY));
        }
        catch
        {
        }
    }

    void BroadcastRecommededGoldsIAPs(long? goldsRequired)
    {
        try
        {
            MainModel mainModel = MainUpdates.instance.mainModel;
            UserProfile userProfile = mainModel.userProfile;
            List<IAPModel> iaps = mainModel.iapsModel.getIAPsWithGoldsGreaterThanValue(goldsRequired.Value - userProfile.golds.Value);
            // The golds prompt reuses the not-enough-chips pop-up, marked with GOLDS_IAP.
            PopUpUpdates.BroadcastShowNotEnoughChipsToJoinView(new NotEnoughsAmountToJoinRoom(userProfile.golds.Value, goldsRequired.Value, iaps, NotEnoughsAmountToJoinRoom.IAPType.GOLDS_IAP, NotEnoughsAmountToJoinRoom.NotEnoughScreenType.NOT_ENOUGH_FOR_ROOM_ENTRY));
        }
        catch
        {
        }
    }

    bool hasEnoughChipsToJoin(long? chipsRequired)
    {
        try
        {
            MainModel mainModel = MainUpdates.instance.mainModel;
            long? chips = mainModel.userProfile.chips;
            // A null balance counts as not enough. A null requirement makes .Value throw, and the
            // catch also turns that into false.
            if (!chips.HasValue)
            {
                return false;
            }
            else if (chips.HasValue && chips.Value < chipsRequired.Value)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        catch
        {
            return false;
        }
    }

    bool hasEnoughGoldsToJoin(long? goldsRequired)
    {
        try
        {
            MainModel mainModel = MainUpdates.instance.mainModel;
            long? golds = mainModel.userProfile.golds;
            if (!golds.HasValue)
            {
                return false;
            }
            else if (goldsRequired.HasValue && golds.Value < goldsRequired.Value)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        catch
        {
            return false;
        }
    }

    #endregion
}
