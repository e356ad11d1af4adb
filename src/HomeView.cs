/*
 * Controls the lobby screen. On enable it checks Facebook verification, logs the screen to
 * analytics, starts the DeltaDNA lobby engagement check and subscribes to profile and stats
 * updates. It also sets the main model's isLobbyView flag, which both offer views wait for before
 * showing pop-up offers. Profile updates go to the header view and the rooms panel. The other
 * public methods are button handlers that play the click sound; most of them also load a scene or
 * raise a pop-up.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class HomeView : MonoBehaviour
{
    public HomeUserProfileView lobbyUserProfile;
    public LobbyRoomsPanelView lobbyRoomPanelView;
    UserProfileDelegate userProfileDelegate;
    UserStatsDelegate userStatsDelegate;
    string screenShotUrl;

    void OnEnable()
    {
        verifyFBUser();
        // Screen dimming returns to the device's own setting while the lobby is shown.
        Screen.sleepTimeout = SleepTimeout.SystemSetting;
        GAUpdates.BroadcastScreen("LOBBY_SCREEN");
        DeltaDNALobbyEngagement.checkForLobbyEngagement();

        userProfileDelegate = new UserProfileDelegate(onUserProfileUpdate);
        PubSub.Subscribe(PubSubSubscriptionsType.USER_PROFILE, userProfileDelegate);

        userStatsDelegate = new UserStatsDelegate(onUserStatsUpdate);
        PubSub.Subscribe(PubSubSubscriptionsType.USER_STATS, userStatsDelegate);

        // HomeRegularOfferView and IAPDiscountedOfferView hold pending offers until this is true.
        MainUpdates.instance.mainModel.isLobbyView = true;
    }

    void OnDisable()
    {
        PubSub.Unsubscribe(PubSubSubscriptionsType.USER_PROFILE, userProfileDelegate);
        PubSub.Unsubscribe(PubSubSubscriptionsType.USER_STATS, userStatsDelegate);

        // Cleared so offers that arrive outside the lobby stay pending until it opens again.
        MainUpdates.instance.mainModel.isLobbyView = false;
    }

    void verifyFBUser()
    {
        var mainModel = MainUpdates.instance.mainModel;
        bool isFBVerified = mainModel.isFBVerified;
        // The request goes out only when the user is logged in, not yet verified and the socket is
        // alive. Otherwise nothing happens until the next OnEnable.
        if (FacebookController.isLoggedIn() && !isFBVerified)
        {
            Debug.Log("Calling Fb Verify API :" + isFBVerified);
            NetworkManager networkManager = NetworkManager.instance;
            if (networkManager.isSocketAlive())
            {
                var accessToken = FacebookController.FBAccessToken();
                ClientChannelEvent clientChannelEvent =
                SocialChannel.facebookVerifyAccessToken(accessToken.TokenString);
                // The result arrives through one of the three callbacks below, each of which sets
                // isFBVerified.
                new FBVerifyAPI().sendFBVerifyEvent(clientChannelEvent,
                    false, onFBVerifyResp, onFBVerifyError, onFBVerifyTimeout);

            }
        }
    }

    public void onFBVerifyResp(ChannelResponse channelResponse)
    {
        MainUpdates.instance.mainModel.isFBVerified = true;
        Debug.Log("Got Fb Verify Reply : " + channelResponse.data.ToString());
    }

    public void onFBVerifyError(ChannelResponse resp)
    {
        // Error and timeout both leave isFBVerified false, so the next OnEnable sends the request
        // again.
        MainUpdates.instance.mainModel.isFBVerified = false;
        Debug.LogError("Got Fb Verify Error : " + resp.data.ToString());
    }

    public void onFBVerifyTimeout(ChannelResponse resp)
    {
        MainUpdates.instance.mainModel.isFBVerified = false;
        Debug.Log("Got Fb Verify Timeout : " + resp.data.ToString());
    }

    public void onUserProfileUpdate(UserProfile profile)
    {
        if (profile == null)
            return;

        lobbyUserProfile.renderUserProfileView(profile);
        // The same profile also updates the chips and gold shown in the rooms detail view.
        lobbyRoomPanelView.lobbyRoomsDetailView.renderUserProfileChipsAndGolds(profile);
    }

    public void onUserStatsUpdate(UserStatsModel userStats)
    {
        if (userStats == null)
            return;
        lobbyUserProfile.renderStatsView(userStats);
    }

    public void onUserProfileSceneShow()
    {
        EffectsUpdates.BroadcastButtonClickSound();
        SceneManager.LoadScene("UserProfile");
    }

    public void onSettingSceneShow()
    {
        EffectsUpdates.BroadcastButtonClickSound();
        SceneManager.LoadScene("UserSettings");
    }

    public void onLeaderboardSceneShow()
    {
        EffectsUpdates.BroadcastButtonClickSound();
        SceneManager.LoadScene("Leaderboard");
    }

    /// <summary>
    /// Plays the click sound only; no scene is loaded.
    /// </summary>
    public void onFriendsListSceneShow()
    {
        EffectsUpdates.BroadcastButtonClickSound();
    }

    public void onSlotMachineSceneShow()
    {
        EffectsUpdates.BroadcastButtonClickSound();
        SceneManager.LoadScene("SlotMachine");
    }

    public void onFortuneWheekSceneShow()
    {
        EffectsUpdates.BroadcastButtonClickSound();
        SceneManager.LoadScene("FortuneWheel");
    }

    public void onRegularIAPSceneShow()
    {
        EffectsUpdates.BroadcastButtonClickSound();
        // Loads the same UserIAP scene as onGoldIAPSceneShow; only the two flags differ, and they
        // are always set to opposite values.
        MainUpdates.instance.mainModel.isRegularIAP = true;
        MainUpdates.instance.mainModel.isGoldIAP = false;
        SceneManager.LoadScene("UserIAP");
    }

    public void onGoldIAPSceneShow()
    {
        EffectsUpdates.BroadcastButtonClickSound();
        MainUpdates.instance.mainModel.isRegularIAP = false;
        MainUpdates.instance.mainModel.isGoldIAP = true;
        SceneManager.LoadScene("UserIAP");
    }

    /// <summary>
    /// Plays the click sound only.
    /// </summary>
    public void onRateUsClicked()
    {
        EffectsUpdates.BroadcastButtonClickSound();
    }

    public void onAchievementClicked()
    {
        PopUpUpdates.BroadcastShowUserAchievementsView();
    }

    public void onInviteFriendClicked()
    {
        MainModel mainModel = MainUpdates.instance.mainModel;
        bool globalPopupMute = mainModel.isPopupDisabled;
        ReferralBonusModel referralBonusModel = mainModel.userBonusModel.referralBonusModel;
        // The invite pop-up shows only when a referral bonus model exists and pop-ups are not
        // globally disabled. Otherwise a Branch invite is sent directly and two analytics events
        // are logged.
        if (referralBonusModel != null && !globalPopupMute)
        {
            PopUpUpdates.BroadcastShowInvitePopUpView(null);
        }
        else
        {
            BranchInvitation.inviteFriendThroughLobby();
            BranchEvent.sendEvent("Invite From Lobby");
            DeltaDNAMAEvents.BroadcastShareAndInviteClickedEvent(SceneManager.GetActiveScene().name);
        }
    }
}
