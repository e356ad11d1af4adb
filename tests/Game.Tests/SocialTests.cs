using System.Collections.Generic;
using System.Linq;
using Facebook.Unity;
using GameServerStandIn;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SocialTests
{
    static int ServerLinesWith(string text)
    {
        lock (GameServer.lines) return GameServer.lines.Count(l => l.Contains(text));
    }

    static bool SignedInWith(string token)
    {
        return ServerLinesWith("connect, token " + token) > 0 && PhoenixConnectionManager.instance.isAlive();
    }

    [Fact]
    public void FacebookLoginReconnectsWithTheServersTokenAndLogoutGoesBackToTheGuest()
    {
        Engine.Boot();
        ServerLog.WaitForLobbyData();
        AuthToken guest = PersistantPlayerPref.instance.FetchAuthToken();
        Assert.True(Engine.Until(() => SignedInWith(guest.token)));
        int logins = ServerLinesWith("\"event\":\"facebook:login\"");

        FB.loginTokenForTests = null;
        FacebookController.instance.login();
        Engine.Frames(10);
        Assert.Equal(logins, ServerLinesWith("\"event\":\"facebook:login\""));

        FB.loginTokenForTests = "fb-access-token";
        FacebookController.instance.login();

        Assert.True(Engine.Until(() => PlayerPrefs.HasKey(PlayerPrefKeys.FB_AUTH_TOKEN_KEY)));
        FB.loginTokenForTests = null;
        Assert.Equal(1, ServerLinesWith("\"event\":\"facebook:login\",\"payload\":{\"request\":{\"access_token\":\"fb-access-token\""));
        AuthToken facebook = PersistantPlayerPref.instance.FetchAuthToken();
        Assert.Equal(AuthTokenType.FACEBOOK, facebook.tokenType);
        Assert.NotEqual(guest.token, facebook.token);
        Assert.True(Engine.Until(() => SignedInWith(facebook.token)));

        int guestConnects = ServerLinesWith("connect, token " + guest.token);
        FacebookController.logout();

        Assert.True(Engine.Until(() => ServerLinesWith("connect, token " + guest.token) > guestConnects && PhoenixConnectionManager.instance.isAlive()));
        Assert.False(PlayerPrefs.HasKey(PlayerPrefKeys.FB_AUTH_TOKEN_KEY));
        Assert.Equal(guest.token, PersistantPlayerPref.instance.FetchAuthToken().token);
        ServerLog.WaitForLobbyData();
    }

    [Fact]
    public void StartedFromACashTableInviteTheGameGoesFromSplashToThatTable()
    {
        Engine.Boot();
        ServerLog.WaitForLobbyData();
        BranchUniversalObject invite = new BranchUniversalObject { canonicalIdentifier = BranchLinkIndentifiers.inviteToCashGame };
        invite.metadata["roomID"] = "r1";
        invite.metadata["subRoomID"] = "s7";
        invite.metadata["minBuyIn"] = "2000";
        invite.metadata["maxPlayersCount"] = "6";
        Branch.referringObjectForTests = invite;
        int joins = ServerLinesWith("\"topic\":\"v1_3_11:sub_room:channel:s7\",\"event\":\"phx_join\"");
        List<string> scenes = new List<string>();
        SceneChangeDelegate onScene = name => scenes.Add(name);
        PubSub.Subscribe(PubSubSubscriptionsType.SCENE_CHANGE, onScene);

        SceneManager.LoadScene(SceneConstants.SPLASH_SCENE);

        Assert.True(Engine.Until(() => scenes.Count >= 2));
        Branch.referringObjectForTests = null;
        PubSub.Unsubscribe(PubSubSubscriptionsType.SCENE_CHANGE, onScene);
        Assert.Equal(new[] { SceneConstants.SPLASH_SCENE, SceneConstants.GAMEPLAY_SCENE }, scenes.Take(2));
        SelectedRoomModel room = MainUpdates.instance.mainModel.selectedRoomModel;
        Assert.Equal("r1", room.getRoomId());
        Assert.Equal("s7", room.getSubRoomId());
        Assert.Equal(2000L, room.getMinBuyIn());
        Assert.Equal(SelectedRoomType.CASH_GAME, room.getRoomType());
        Assert.True(Engine.Until(() => ServerLinesWith("\"topic\":\"v1_3_11:sub_room:channel:s7\",\"event\":\"phx_join\"") > joins));
        PossibleActionsView actions = UnityEngine.Object.FindObjectOfType<PossibleActionsView>();
        Assert.True(Engine.Until(() => actions.fold.gameObject.activeSelf && !actions.check.gameObject.activeSelf));

        int leaves = ServerLinesWith("\"topic\":\"v1_3_11:sub_room:channel:s7\",\"event\":\"phx_leave\"");
        UnityEngine.Object.FindObjectOfType<ExitButtonView>().onExitToLobbyClicked();
        Assert.True(Engine.Until(() => UnityEngine.Object.FindObjectOfType<HomeView>() != null
            && ServerLinesWith("\"topic\":\"v1_3_11:sub_room:channel:s7\",\"event\":\"phx_leave\"") > leaves));
        ServerLog.WaitForLobbyData();
    }

    [Fact]
    public void AFirstFacebookLoginAsksToMergeTheGuestAndYesMergesIt()
    {
        Engine.Boot();
        ServerLog.WaitForLobbyData();
        AuthToken guest = PersistantPlayerPref.instance.FetchAuthToken();
        int merges = ServerLinesWith("\"event\":\"merge:facebook_user\"");

        FB.loginTokenForTests = "fb-first-login-token";
        FacebookController.instance.login();
        MergeUserOptionPanelView question = null;
        Assert.True(Engine.Until(() => (question = Object.FindObjectOfType<MergeUserOptionPanelView>()) != null));
        FB.loginTokenForTests = null;
        Assert.False(PlayerPrefs.HasKey(PlayerPrefKeys.FB_AUTH_TOKEN_KEY));
        question.yesButton.onClick.Invoke();

        Assert.True(Engine.Until(() => PlayerPrefs.HasKey(PlayerPrefKeys.FB_AUTH_TOKEN_KEY)));
        Assert.Equal(merges + 1, ServerLinesWith("\"event\":\"merge:facebook_user\""));
        Assert.Equal(AuthTokenType.FACEBOOK, PersistantPlayerPref.instance.FetchAuthToken().tokenType);
        Assert.Equal(guest.token, PersistantPlayerPref.instance.FetchAuthToken().token);
        Assert.False(PlayerPrefs.HasKey(PlayerPrefKeys.GUEST_AUTH_TOKEN_KEY));

        FacebookController.logout();
        Assert.True(Engine.Until(() => PlayerPrefs.HasKey(PlayerPrefKeys.GUEST_AUTH_TOKEN_KEY) && PhoenixConnectionManager.instance.isAlive()));
        ServerLog.WaitForLobbyData();
    }

    [Fact]
    public void ACompletedInviteShareFromHomeAsksForTheInviteReward()
    {
        BonusGamesTests.AtHome();
        InviteFriendsButtonView invite = Object.FindObjectOfType<InviteFriendsButtonView>();
        int invites = ServerLinesWith("\"event\":\"app:invite\""), replies = ServerLinesWith("\"event\":\"app_invite:reply\"");
        // onInviteFriendsClicked is what the Home scene's invite button calls (a listener the scene holds).
        invite.onInviteFriendsClicked();
        Engine.Frames(10);
        Assert.Equal(invites, ServerLinesWith("\"event\":\"app:invite\""));

        FB.sharePostIdForTests = "post-1";
        invite.onInviteFriendsClicked();
        List<string> shown = StoreTests.SnackbarsDuring(() => ServerLinesWith("\"event\":\"app_invite:reply\"") > replies);
        FB.sharePostIdForTests = null;

        Assert.Equal(invites + 1, ServerLinesWith("\"event\":\"app:invite\""));
        Assert.Contains(SnackbarMessages.getBonusMessage(BonusSnackbarType.FACEBOOK_APP_INVITE), shown);
    }

    [Fact]
    public void ReferralCreditsWaitInTheMessageCentreAndTheirClaimRedeemsThem()
    {
        BonusGamesTests.AtHome();
        Branch.creditsForTests["referring_users"] = 2;
        HomeView shown = Object.FindObjectOfType<HomeView>();
        SceneManager.LoadScene(SceneConstants.HOME_SCENE);
        MessageCentreNotificationView button = null;
        Assert.True(Engine.Until(() => Object.FindObjectOfType<HomeView>() != shown
            && (button = Object.FindObjectOfType<MessageCentreNotificationView>()) != null && button.notificationCountText.text == "1"));
        button.messageCentreButton.onClick.Invoke();
        MessageItemView item = null;
        Assert.True(Engine.Until(() => (item = Object.FindObjectsOfType<MessageItemView>().FirstOrDefault(i => i.descriptionTitleText.text == "Referral Credits: 2")) != null));
        int mark = BonusGamesTests.Mark();
        item.itemButton.onClick.Invoke();

        RewardsTests.Claim("$10,000 Chips");
        Branch.creditsForTests.Clear();

        JObject sent = (JObject)BonusGamesTests.Sent(mark, "user:redeem_points")["request"];
        Assert.Equal(new JObject { { "credit_amount", 2 }, { "bucket", "referring_users" } }, sent, JToken.EqualityComparer);
        CongratsRedeemPanelView congrats = null;
        Assert.True(Engine.Until(() => (congrats = Object.FindObjectOfType<CongratsRedeemPanelView>()) != null && congrats.claimBonusText.text.Contains("10000")));
        Assert.True(Engine.Until(() => button.notificationCountText.text == "0"));
    }
}
