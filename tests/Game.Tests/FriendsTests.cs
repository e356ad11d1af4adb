using System.Linq;
using GameServerStandIn;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class FriendsTests
{
    static string[] Sent(string eventName)
    {
        // Picks the log lines marked "<- " whose JSON names the event, and matches the name as the
        // exact text "event":"name" with no spaces. ToArray runs inside the lock, so the lazy
        // Where is fully enumerated before the lock is released.
        lock (GameServer.lines) return GameServer.lines.Where(l => l.StartsWith("<- ") && l.Contains("\"event\":\"" + eventName + "\"")).ToArray();
    }

    /// <summary>Home's buddy-list button, then the friends tab's list from the server.</summary>
    static FriendsListScrollView OpenBuddyList()
    {
        Engine.Boot();
        // An earlier test may have left the game in another scene. After the first boot,
        // Engine.Boot only rebinds the engine loop to this thread.
        if (SceneManager.GetActiveScene().name != SceneConstants.HOME_SCENE) SceneManager.LoadScene(SceneConstants.HOME_SCENE);
        Assert.True(Engine.Until(() => SceneManager.GetActiveScene().name == SceneConstants.HOME_SCENE));
        // The button is pressed only after the lobby data of the latest sign-in is in, so that
        // data cannot arrive later and reset the scene this test opens.
        ServerLog.WaitForLobbyData();
        Object.FindObjectOfType<BuddyListButtonView>().buddyListButton.onClick.Invoke();
        Assert.True(Engine.Until(() => SceneManager.GetActiveScene().name == SceneConstants.BUDDYLIST_SCENE));
        FriendsListScrollView scroll = Object.FindObjectOfType<FriendsListScrollView>();
        Assert.True(Engine.Until(() => scroll.friendsListItemPool[0].aliasName.text == "Alice"));
        return scroll;
    }

    static void BackHome()
    {
        Object.FindObjectOfType<BuddyListPanelView>().exitToLobby.onClick.Invoke();
        Assert.True(Engine.Until(() => SceneManager.GetActiveScene().name == SceneConstants.HOME_SCENE));
    }

    /// <summary>Waits until the server log has been still for 0.3 s.</summary>
    static void Quiet()
    {
        // Starting at -1 makes the first poll always count as a change and restart the 0.3 s
        // clock. The result of Engine.Until is ignored, so a log that never settles ends the wait
        // after its 15 s default without failing the test.
        int last = -1;
        System.DateTime still = System.DateTime.UtcNow;
        Engine.Until(() =>
        {
            int count;
            lock (GameServer.lines) count = GameServer.lines.Count;
            if (count != last) { last = count; still = System.DateTime.UtcNow; }
            return (System.DateTime.UtcNow - still).TotalSeconds > 0.3;
        });
    }

    internal static void PushChips(long chips, long golds)
    {
        // Builds the same envelope the game reads on the user updates channel: success plus
        // response.user_chips with chips and golds.
        JObject response = new JObject { { "user_chips", new JObject { { "chips", chips }, { "golds", golds } } } };
        Engine.Server.Push(Topic.userUpdatesChannel, "update:user_chips_golds", new JObject { { "success", true }, { "response", response } });
        // Returns only after the profile holds the pushed chips, so the caller acts on the new
        // amount.
        Assert.True(Engine.Until(() => MainUpdates.instance.mainModel.userProfile.chips == chips));
    }

    [Fact]
    public void SearchingByAliasListsPlayersAndAddSendsAPendingRequest()
    {
        FriendsListScrollView scroll = OpenBuddyList();
        FriendsListItemView bob = scroll.friendsListItemPool[1];
        // Checks the first friend's status and level and the second friend's status, all read from
        // the rows the server's list filled in.
        Assert.Equal(new[] { "ONLINE", "4", "OFFLINE" }, new[] { scroll.friendsListItemPool[0].userStatusText.text, scroll.friendsListItemPool[0].userLevel.text, bob.userStatusText.text });

        FriendsListSearchView search = Object.FindObjectOfType<FriendsListSearchView>();
        search.searchToggle.isOn = true;
        search.searchInputField.DeactivateInputField();
        search.searchInputField.ActivateInputField();
        // The text is set while the field is active and is then deactivated, as a player's edit
        // would be, and the search request follows from that.
        search.searchInputField.text = "Car";
        search.searchInputField.DeactivateInputField();

        FriendsListItemView carol = scroll.friendsListItemPool[0];
        Assert.True(Engine.Until(() => carol.aliasName.text == "Carol"));
        Assert.All(Sent("get:friends_search_list"), l => Assert.Contains("\"alias_name\":\"Car\"", l));
        Assert.Equal("ADD", carol.joinButtonText.text);
        carol.joinButton.onClick.Invoke();
        // Carol's join button, labelled ADD, must send a friend request with her id u5.
        Assert.True(Engine.Until(() => Sent("add:friends_request").Any(l => l.Contains("\"friend_user_id\":\"u5\""))));
        // Once the request is pending, the row swaps its join button for a cancel button.
        Assert.True(carol.cancelButton.gameObject.activeSelf);
        Assert.False(carol.joinButton.gameObject.activeSelf);
        BackHome();
    }

    [Fact]
    public void AcceptingAReceivedRequestSendsAccept()
    {
        OpenBuddyList();
        Transform received = Object.FindObjectOfType<RequestSubTabSelection>().requestReceivedListView.receivedListItemParent;
        Assert.True(Engine.Until(() => received.GetComponentInChildren<RequestReceivedListItemView>() != null));
        RequestReceivedListItemView eve = received.GetComponentInChildren<RequestReceivedListItemView>();
        Assert.Equal("Eve", eve.aliasName.text);

        eve.acceptButton.onClick.Invoke();
        // The match requires friend_user_id and status to be adjacent and in this order in the
        // sent JSON: Eve's id u7, then accept.
        Assert.True(Engine.Until(() => Sent("update:request_status").Any(l => l.Contains("\"friend_user_id\":\"u7\",\"status\":\"accept\""))));
        BackHome();
    }

    [Fact]
    public void TheTabsSwitchEachOtherOffAndTappingReceivedFetchesTheReceivedList()
    {
        OpenBuddyList();
        BuddyListTabsView tabs = Object.FindObjectOfType<BuddyListTabsView>();
        tabs.RequestTabToggle().isOn = true;
        // The two tabs switch each other off, so turning on Requests leaves Friends off.
        Assert.False(tabs.FriendsTabToggle().isOn);

        RequestSubTabSelection requests = Object.FindObjectOfType<RequestSubTabSelection>();
        requests.sentListTabView.isOn = true;
        Assert.False(requests.receivedListTabView.isOn);
        // Every list fetch takes any reply of its name: the earlier ones are let finish first.
        Quiet();
        // The count is taken after Quiet, so any later rise can only come from the tap on the next
        // line.
        int fetches = Sent("get:receive_request_list").Length;
        requests.receivedListTabView.isOn = true;
        Assert.False(requests.sentListTabView.isOn);
        Assert.True(Engine.Until(() => Sent("get:receive_request_list").Length > fetches));
        BackHome();
    }

    [Fact]
    public void JoiningAFriendsTableLoadsGameplayWithTheirRoom()
    {
        FriendsListScrollView scroll = OpenBuddyList();
        scroll.friendsListItemPool[0].joinButton.onClick.Invoke();

        Assert.True(Engine.Until(() => SceneManager.GetActiveScene().name == SceneConstants.GAMEPLAY_SCENE));
        SelectedRoomModel room = MainUpdates.instance.mainModel.selectedRoomModel;
        // The friend's room comes from the server: room r1, sub-room s1, 6 seats, 2000 minimum
        // buy-in, cash game.
        Assert.Equal(new object[] { "r1", "s1", 6, 2000L, SelectedRoomType.CASH_GAME }, new object[] { room.getRoomId(), room.getSubRoomId(), room.getMaxPlayerCount(), room.getMinBuyIn(), room.getRoomType() });
        // The test returns to Home by a direct scene load, so the next test's OpenBuddyList starts
        // from Home.
        SceneManager.LoadScene(SceneConstants.HOME_SCENE);
        Assert.True(Engine.Until(() => SceneManager.GetActiveScene().name == SceneConstants.HOME_SCENE));
    }

    [Fact]
    public void ShortOfChipsAFriendsJoinOffersChipPacksInstead()
    {
        FriendsListScrollView scroll = OpenBuddyList();
        UserProfile profile = MainUpdates.instance.mainModel.userProfile;
        long chips = profile.chips.Value, golds = profile.golds.Value;
        // 1000 chips is below the 2000 minimum buy-in that the friend's room has in the join test,
        // so this join cannot be afforded.
        PushChips(1000, golds);

        scroll.friendsListItemPool[0].joinButton.onClick.Invoke();
        Assert.True(Engine.Until(() => Object.FindObjectOfType<NotEnoughAmountToJoinRoomViewPanel>() != null));
        // The offer opens over the buddy list instead of loading gameplay.
        Assert.Equal(SceneConstants.BUDDYLIST_SCENE, SceneManager.GetActiveScene().name);
        PushChips(chips, golds);
        BackHome();
    }
}

/// <summary>The server stand-in's log, as the tests read it.</summary>
static class ServerLog
{
    /// <summary>
    /// Waits until the lobby data (profile, chips, avatars) answered the last sign-in and has had time
    /// to arrive, so that no late copy of it (after another test's reconnect) undoes a test's change.
    /// </summary>
    public static void WaitForLobbyData()
    {
        Assert.True(Engine.Until(() =>
        {
            string[] lines;
            // The log is copied under its lock, and the searches run on that snapshot.
            lock (GameServer.lines) lines = GameServer.lines.ToArray();
            // With no connect line, connect is -1 and any lobby line found counts. The lobby data
            // and the avatars must both come after the latest connect; if either is missing, its
            // index of -1 fails the test.
            int connect = System.Array.FindLastIndex(lines, l => l.StartsWith("connect, token"));
            return System.Array.FindLastIndex(lines, l => l.Contains("\"event\":\"success:get_lobby_info\"")) > connect
                && System.Array.FindLastIndex(lines, l => l.Contains("\"event\":\"avatars:reply\"")) > connect;
        }));
        // A condition that is never true just steps frames for 0.3 s of real time, so data already
        // received has time to be applied.
        Engine.Until(() => false, 0.3f);
    }
}
