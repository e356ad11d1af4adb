using System.Collections.Generic;
using System.Linq;
using Facebook.Unity;
using GameServerStandIn;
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
        invite.metadata["subRoomID"] = "s1";
        invite.metadata["minBuyIn"] = "2000";
        invite.metadata["maxPlayersCount"] = "6";
        Branch.referringObjectForTests = invite;
        int joins = ServerLinesWith("\"topic\":\"v1_3_11:sub_room:channel:s1\",\"event\":\"phx_join\"");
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
        Assert.Equal("s1", room.getSubRoomId());
        Assert.Equal(2000L, room.getMinBuyIn());
        Assert.Equal(SelectedRoomType.CASH_GAME, room.getRoomType());
        Assert.True(Engine.Until(() => ServerLinesWith("\"topic\":\"v1_3_11:sub_room:channel:s1\",\"event\":\"phx_join\"") > joins));

        int leaves = ServerLinesWith("\"topic\":\"v1_3_11:sub_room:channel:s1\",\"event\":\"phx_leave\"");
        UnityEngine.Object.FindObjectOfType<ExitButtonView>().exitToLobbyButton.onClick.Invoke();
        Assert.True(Engine.Until(() => UnityEngine.Object.FindObjectOfType<HomeView>() != null
            && ServerLinesWith("\"topic\":\"v1_3_11:sub_room:channel:s1\",\"event\":\"phx_leave\"") > leaves));
        ServerLog.WaitForLobbyData();
    }

    [Fact]
    public void TheLobbysInviteButtonSharesTheInviteLinkOnFacebook()
    {
        Engine.Boot();
        if (SceneManager.GetActiveScene().name != SceneConstants.HOME_SCENE) SceneManager.LoadScene(SceneConstants.HOME_SCENE);
        Assert.True(Engine.Until(() => UnityEngine.Object.FindObjectOfType<InviteFriendsButtonView>() != null));
        List<string> hits = GameObject.FindGameObjectWithTag("GA").GetComponent<GoogleAnalyticsV4>().sentHits;
        int clicks = hits.Count(h => h.StartsWith("event Lobby/Clicked_App_Invite_Facebook/")), shares = hits.Count(h => h.StartsWith("event Facebook/Cancelled_App Invite/"));

        UnityEngine.Object.FindObjectOfType<InviteFriendsButtonView>().GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        // The Facebook stand-in answers the share of the new link as cancelled.
        Assert.True(Engine.Until(() => hits.Count(h => h.StartsWith("event Facebook/Cancelled_App Invite/")) > shares));
        Assert.Equal(clicks + 1, hits.Count(h => h.StartsWith("event Lobby/Clicked_App_Invite_Facebook/")));
    }
}
