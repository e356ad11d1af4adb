using System;
using System.IO;
using System.Linq;
using System.Reflection;
using GameServerStandIn;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameplayTests
{
    /// <summary>
    /// The cash table's topic: sub-room r1 of room r1. Line matches build their exact JSON
    /// fragments from it.
    /// </summary>
    const string Table = Topic.subRoomChannel + "r1";

    static string[] ServerLinesSince(int start)
    {
        // The server appends from its own thread, so the read is locked and copied to an array
        // before the lock is released.
        lock (GameServer.lines) return GameServer.lines.Skip(start).ToArray();
    }

    /// <summary>Plays the lobby's part: selects cash room r1 (6 seats, min buy-in 2000) and loads Gameplay.</summary>
    static int PlayCashRoom()
    {
        return PlayRoom("r1", 2000, SelectedRoomType.CASH_GAME);
    }

    static int PlayRoom(string roomId, long buyIn, SelectedRoomType roomType)
    {
        Engine.Boot();
        MainModel model = MainUpdates.instance.mainModel;
        // Lobby data must be in before a room is picked: the cash games list and the signed-in
        // user's id.
        Assert.True(Engine.Until(() => model.gamesModel.cashGames != null && model.userProfile.userId != null));
        int start;
        // Taken before the room is picked, so the join and everything after it fall past start.
        lock (GameServer.lines) start = GameServer.lines.Count;
        model.selectedRoomModel = new SelectedRoomModel(roomId, null, 6, buyIn, roomType);
        SceneManager.LoadScene(SceneConstants.GAMEPLAY_SCENE);
        // Both checks are needed: the scene name changes when the load runs, but TableUpdates
        // exists only once the table is built.
        Assert.True(Engine.Until(() => SceneManager.GetActiveScene().name == SceneConstants.GAMEPLAY_SCENE && TableUpdates.instance != null));
        return start;
    }

    /// <summary>Seated at the cash table (r1, the best sub-room of room r1, unless a test picked another) with the hand's actions offered.</summary>
    internal static PossibleActionsView SeatedWithActions()
    {
        PossibleActionsView actions = UnityEngine.Object.FindObjectOfType<PossibleActionsView>();
        // Fold shown with check hidden is the action set offered for this hand, which means the
        // seat is taken and it is the player's turn.
        Assert.True(Engine.Until(() => actions.fold.gameObject.activeSelf && !actions.check.gameObject.activeSelf));
        return actions;
    }

    internal static void ExitToLobby()
    {
        ExitButtonView exit = UnityEngine.Object.FindObjectOfType<ExitButtonView>();
        exit.exitButton.onClick.Invoke();
        // The first press opens the exit choices; the second leaves for the lobby.
        exit.exitToLobbyButton.onClick.Invoke();
        Assert.True(Engine.Until(AtHome));
    }

    static bool LeftTheTable(int start)
    {
        // Matches topic and event as adjacent JSON keys, so it depends on the order in which the
        // message is written.
        return ServerLinesSince(start).Any(l => l.Contains("\"topic\":\"" + Table + "\",\"event\":\"phx_leave\""));
    }

    /// <summary>Home is back once its profile is drawn again.</summary>
    static bool AtHome()
    {
        HomeView home = UnityEngine.Object.FindObjectOfType<HomeView>();
        // A HomeView alone is not enough; the profile's alias text is only filled once Home is
        // drawn again.
        return home != null && !string.IsNullOrEmpty(home.lobbyUserProfile.aliasNameText.text);
    }

    [Fact]
    public void ACashHandShowsTheTableOffersTheSentActionsAndSendsTheFold()
    {
        int start = PlayCashRoom();
        PossibleActionsView actions = SeatedWithActions();

        TableView table = UnityEngine.Object.FindObjectOfType<TableView>();
        // Chair 0 is the player's own seat, the one named Guest.
        ChairView myChair = table.chairsView.chairViewList[0];
        ChairPlayerView me = myChair.chairDetailsViewObject.GetComponent<ChairDetailsView>().chairPlayerView;
        Assert.Equal("Guest", me.chairAliasNameMetaView.aliasNameText.text);
        Assert.Equal("$1,950", me.chairAliasNameMetaView.playerMetaText.text);
        // The pot view is found as the PotValueView target among the handlers of the static
        // onPotValue delegate.
        PotValueView pot = (PotValueView)TableView.onPotValue.GetInvocationList().First(d => d.Target is PotValueView).Target;
        Assert.Contains("$150", pot.potValueView.text);
        ChairHandHoleCardsView holeCards = myChair.chairDetailsViewObject.GetComponent<ChairDetailsView>().chairHoleCardView.handHoleCardsView;
        // The cards first lack a sprite or show the one named B, so the test waits for the dealt
        // faces.
        Assert.True(Engine.Until(() => holeCards.handCardsController.All(c => c.cardImage.sprite != null && c.cardImage.sprite.name != "B")));
        Assert.Equal(new[] { "AS", "KD" }, holeCards.handCardsController.Select(c => c.cardImage.sprite.name));
        // Order: call, raise, fold, bet, check, all-in.
        Assert.Equal(new[] { true, true, true, false, false, true },
            new MonoBehaviour[] { actions.call, actions.raise, actions.fold, actions.bet, actions.check, actions.allIn }.Select(b => b.gameObject.activeSelf));
        // The raise's markers each stand for their share of the range (min 200, max 1950) and move the slider there.
        Assert.Equal(new[] { "$637", "$1K", "$1.5K" }, actions.raise.allInSliderValues.Select(m => m.chipsValueText.text));
        // The middle marker. The markers sit at a quarter, a half and three quarters of the
        // 200–1950 range: 200 + 0.25 × 1750 = 637.5, shown as $637.
        actions.raise.allInSliderValues[1].allInSliderValueButton.onClick.Invoke();
        // The raise slider holds a fraction of the range, from 0 to 1, not chips.
        Assert.True(Engine.Until(() => actions.raise.raiseSliderView.raiseSlider.value == 0.5f));

        string offered = ServerLinesSince(start).Last(l => l.Contains("gameplay:current_player"));
        // The line carries a prefix before its JSON, so parsing starts at the first brace. The
        // fold must answer this request id.
        string requestId = (string)JObject.Parse(offered.Substring(offered.IndexOf('{')))["payload"]["response"]["current_chair"]["action_request_id"];
        actions.fold.foldButton.onClick.Invoke();
        Assert.True(Engine.Until(() => ServerLinesSince(start).Any(l => l.Contains("\"event\":\"action:fold\"") && l.Contains(requestId))));
        // The folded chair's overlay dims to 0.7.
        Assert.True(Engine.Until(() => myChair.chairOverlayColorView.canvasGroup.alpha == 0.7f));
        Assert.False(actions.fold.gameObject.activeSelf);

        int exitStart;
        lock (GameServer.lines) exitStart = GameServer.lines.Count;
        ExitToLobby();
        Assert.True(Engine.Until(() => LeftTheTable(exitStart)));
        string[] exitLines = ServerLinesSince(exitStart);
        int seatLeft = Array.FindIndex(exitLines, l => l.Contains("\"topic\":\"" + Table + "\",\"event\":\"action:leave\""));
        // Leaving the seat must come before leaving the channel: the index must lie between 0 and
        // one before phx_leave's index. A missing action:leave, at -1, fails too.
        Assert.InRange(seatLeft, 0, Array.FindIndex(exitLines, l => l.Contains("\"topic\":\"" + Table + "\",\"event\":\"phx_leave\"")) - 1);
    }

    [Fact]
    public void NotEnoughChipsToPlayOffersChipsAndHoldsTheRejoin()
    {
        int start = PlayCashRoom();
        JObject error = new JObject { { "error_type", "NOT_ENOUGH_CHIPS_TO_PLAY" }, { "message", "not enough chips" } };
        // A failed join reply with the not-enough-chips error puts the table into purchase.
        Engine.Server.Push(Table, "join_sub_room:reply", new JObject { { "success", false }, { "response", new JObject { { "errors", new JArray(error) } } } });

        Assert.True(Engine.Until(() => TableUpdates.instance.isInPurchase));
        // The offer waits for the store to be set up, as it is again for each new catalogue.
        JObject catalogue = (JObject)JObject.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "replies.json")))["v3_0:get:iaps"][0]["payload"];
        // The first catalogue in replies.json is pushed again on the IAP channel.
        Engine.Server.Push(Topic.iapChannel, "iaps:reply", catalogue);
        Assert.True(Engine.Until(() => UnityEngine.Object.FindObjectOfType<NotEnoughAmountToJoinRoomViewPanel>() != null));
        NotEnoughAmountToJoinRoomViewPanel offer = UnityEngine.Object.FindObjectOfType<NotEnoughAmountToJoinRoomViewPanel>();
        Assert.Equal("OUT OF CHIPS?", offer.headerText.text);

        TableUpdates.instance.joinOpenedSubRoom();
        // While the offer is open, a rejoin call must send no join:sub_room within five frames.
        Engine.Frames(5);
        Assert.DoesNotContain(ServerLinesSince(start), l => l.Contains("\"event\":\"join:sub_room\""));

        // Closing the offer leads to Home and leaves the table.
        offer.exitToLobbyButton.closeButton.onClick.Invoke();
        Assert.True(Engine.Until(AtHome));
        Assert.True(Engine.Until(() => LeftTheTable(start)));
    }

    [Fact]
    public void ATournamentJoinsItsTopicShowsTheBlindsAndOnlyThePlayersWin()
    {
        int start = PlayRoom("tr1", 5000, SelectedRoomType.TOURNAMENT);
        // A tournament joins its own tournament topic, not the cash sub-room topic.
        Assert.True(Engine.Until(() => ServerLinesSince(start).Any(l => l.Contains("{\"topic\":\"v1_3_11:tournament_sub_room:channel:tr1\",\"event\":\"phx_join\""))));
        Assert.True(Engine.Until(() => UnityEngine.Object.FindObjectOfType<BlindsChangeViewPanel>() != null));
        Assert.Equal("$100/$200", UnityEngine.Object.FindObjectOfType<BlindsChangeViewPanel>().blindsValueText.text);
        Assert.True(Engine.Until(() => UnityEngine.Object.FindObjectOfType<UserGameWonPanelView>() != null));
        UserGameWonPanelView won = UnityEngine.Object.FindObjectOfType<UserGameWonPanelView>();
        Assert.Equal("1", won.userRank.text);
        Assert.Equal("$20,000", won.winningChipsValue.text);

        JObject otherWin = new JObject { { "user_id", "u2" }, { "sub_room_id", "tr1" }, { "chair_index", 1 }, { "chair_rank", 2 }, { "winning_value", 10000 }, { "user_alias", "Bot" } };
        Engine.Server.Push(Topic.tournamentSubRoomChannel + "tr1", "gameplay:user_won", new JObject { { "success", true }, { "response", otherWin } });
        // Waits until the push shows in the server's lines, then runs ten frames so the game has
        // handled it.
        Assert.True(Engine.Until(() => ServerLinesSince(start).Any(l => l.Contains("\"user_id\":\"u2\",\"sub_room_id\""))));
        Engine.Frames(10);
        // Another player's win must neither open a second panel nor change the player's rank or
        // winnings.
        Assert.Single(UnityEngine.Object.FindObjectsOfType<UserGameWonPanelView>());
        Assert.Equal("1", won.userRank.text);
        Assert.Equal("$20,000", won.winningChipsValue.text);

        won.exitToLobby.onClick.Invoke();
        Assert.True(Engine.Until(AtHome));
        Assert.True(Engine.Until(() => ServerLinesSince(start).Any(l => l.Contains("\"topic\":\"v1_3_11:tournament_sub_room:channel:tr1\",\"event\":\"phx_leave\""))));
    }

    [Fact]
    public void ARebuyWithTheSliderMovedShowsAndSendsThatAmount()
    {
        int start = PlayCashRoom();
        SeatedWithActions();
        // The player holds 50000 chips and the rebuy allows 2000 to 4000, so the panel opens at
        // the maximum, $4K.
        JObject rebuy = new JObject { { "user_id", "u1" }, { "data", new JObject { { "min_buy_in", 2000 }, { "max_buy_in", 4000 }, { "user_chips", 50000 } } } };
        Engine.Server.Push(Table, "sub_room_rebuy:chips", new JObject { { "success", true }, { "response", rebuy } });
        RebuyPanelView panel = null;
        Assert.True(Engine.Until(() => (panel = UnityEngine.Object.FindObjectOfType<RebuyPanelView>()) != null));
        Assert.Equal("$4K", panel.rebuyChipsValueText.text);

        // The rebuy slider holds chips directly, unlike the raise slider's fraction.
        panel.rebuySlider.value = 3500;
        Assert.Equal("$3.5K", panel.rebuyChipsValueText.text);
        panel.rebuyChips.onClick.Invoke();

        Assert.True(Engine.Until(() => ServerLinesSince(start).Any(l => l.Contains("\"topic\":\"" + Table + "\",\"event\":\"join:sub_room\",\"payload\":{\"request\":{\"chips\":3500}"))));
        Assert.False(panel.gameObject.activeSelf);

        // Chips just at the minimum still offer the rebuy, of those chips.
        rebuy["data"]["user_chips"] = 2000;
        Engine.Server.Push(Table, "sub_room_rebuy:chips", new JObject { { "success", true }, { "response", rebuy } });
        Assert.True(Engine.Until(() => panel.gameObject.activeSelf));
        Assert.Equal("$2K", panel.rebuyChipsValueText.text);
        panel.rebuyChips.onClick.Invoke();
        Assert.True(Engine.Until(() => ServerLinesSince(start).Any(l => l.Contains("\"topic\":\"" + Table + "\",\"event\":\"join:sub_room\",\"payload\":{\"request\":{\"chips\":2000}"))));
        ExitToLobby();
    }

    [Fact]
    public void AChatCaptionComesBackToTheSendersChair()
    {
        int start = PlayCashRoom();
        SeatedWithActions();
        ChairsView chairs = UnityEngine.Object.FindObjectOfType<TableView>().chairsView;

        // The first caption in the chat panel is "Nice hand!", as the sent line shows.
        ChatItem caption = OpenChat().GetComponentsInChildren<ChatItem>()[0];
        caption.GetComponentInChildren<UnityEngine.UI.Button>().onClick.Invoke();

        Assert.True(Engine.Until(() => ServerLinesSince(start).Any(l => l.Contains("\"event\":\"send:chat\",\"payload\":{\"request\":{\"chair_index\":0,\"message\":\"Nice hand!\"}"))));
        ChairChatMessageView mine = chairs.chairViewList[0].GetComponent<ChairChatMessageView>();
        Assert.True(Engine.Until(() => mine.chatMessageText.text == "Nice hand!"));
        Assert.True(mine.chatMessageBallon.gameObject.activeSelf);
        // Only the sender's chair gets the text; the next chair stays empty.
        Assert.Equal("", chairs.chairViewList[1].GetComponent<ChairChatMessageView>().chatMessageText.text);
        ExitToLobby();
    }

    static ChatPanelView OpenChat()
    {
        UnityEngine.Object.FindObjectOfType<AdditionalActionView>().chatButtonView.chatButton.onClick.Invoke();
        Assert.True(Engine.Until(() => UnityEngine.Object.FindObjectOfType<ChatPanelView>() != null));
        return UnityEngine.Object.FindObjectOfType<ChatPanelView>();
    }

    /// <summary>The server's plain HTTP address of that path.</summary>
    static string ServerAddress(string path)
    {
        // Turns the ws socket URL into http and swaps "/socket" for the path, so an empty path
        // gives the server's base address.
        return Engine.SocketURL.Replace("ws://", "http://").Replace("/socket", path);
    }

    /// <summary>The server's emoji list at sign-in, with the given emojis after it.</summary>
    static JObject Emojis(params JObject[] added)
    {
        // The stored reply holds a "$http" placeholder for image addresses, which is filled with
        // this run's server address.
        JObject emojis = JObject.Parse(JoinReply("emoji:reply").ToString().Replace("$http", ServerAddress("")));
        foreach (JObject emoji in added) ((JArray)emojis["response"]["emojis"]).Add(emoji);
        return emojis;
    }

    [Fact]
    public void AnEmojiWhosePictureCantBeHadIsAskedForOnceMoreOnly()
    {
        Engine.Boot();
        Engine.Server.Push(Topic.userUpdatesChannel, "emoji:reply", Emojis(new JObject { { "id", "e3" }, { "name", "Lost" }, { "img", ServerAddress("/emojis/lost") } }));
        // The sign-in list has two emojis, so three means the added one arrived.
        Assert.True(Engine.Until(() => MainUpdates.instance.mainModel.emojisModel.emojis.Count == 3));
        int start = PlayCashRoom();
        SeatedWithActions();
        OpenChat();
        Func<int> lostPictureGets = () => ServerLinesSince(start).Count(l => l == "HTTP GET /emojis/lost");

        // Exactly two requests for the missing picture: the first try and a single retry.
        Assert.True(Engine.Until(() => lostPictureGets() == 2));
        // Until returns false when its three seconds run out, so this asserts that no third
        // request is made.
        Assert.False(Engine.Until(() => lostPictureGets() > 2, 3f));
        // The sign-in list is pushed again so that later tests see two emojis.
        Engine.Server.Push(Topic.userUpdatesChannel, "emoji:reply", Emojis());
        Assert.True(Engine.Until(() => MainUpdates.instance.mainModel.emojisModel.emojis.Count == 2));
        ExitToLobby();
    }

    [Fact]
    public void ATypedChatMessageIsSentFromTheKeyboard()
    {
        int start = PlayCashRoom();
        SeatedWithActions();
        CustomChatInput input = OpenChat().customChatInput;
        input.GetComponent<UnityEngine.UI.Button>().onClick.Invoke();

        // The player types on the touch keyboard that the button opened.
        TouchScreenKeyboard keyboard = (TouchScreenKeyboard)typeof(CustomChatInput).GetField("keyboard", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(input);
        keyboard.text = "gg all";
        keyboard.done = true;
        Assert.True(Engine.Until(() => ServerLinesSince(start).Any(l => l.Contains("\"event\":\"send:chat\",\"payload\":{\"request\":{\"chair_index\":0,\"message\":\"gg all\"}"))));
        ExitToLobby();
    }

    [Fact]
    public void DraggingTheRaiseSliderRaisesByThatAmount()
    {
        int start = PlayCashRoom();
        Raise raise = SeatedWithActions().raise;
        // Halfway between the offered minimum 200 and maximum 1950, rounded up to tens.
        raise.raiseSliderView.raiseSlider.value = 0.5f;
        raise.raiseButton.onClick.Invoke();

        // 200 + 0.5 × 1750 = 1075, rounded up to tens gives 1080.
        Assert.True(Engine.Until(() => ServerLinesSince(start).Any(l => l.Contains("\"event\":\"action:raise\"") && l.Contains("\"chips\":1080"))));
        ExitToLobby();
    }

    [Fact]
    public void AGiftSentToAllShowsOnEverySeatedChair()
    {
        int start = PlayCashRoom();
        SeatedWithActions();
        ChairsView chairs = UnityEngine.Object.FindObjectOfType<TableView>().chairsView;

        // A seated chair's gift button opens the gifts; the one picked goes to the whole table.
        chairs.chairViewList[1].chairDetailsViewObject.GetComponent<ChairDetailsView>().chairPlayerView.chairGiftsView.giftsButton.onClick.Invoke();
        GiftsPanelView gifts = null;
        // Waits for the panel and also for the second gift's icon to load before picking that
        // gift.
        Assert.True(Engine.Until(() => (gifts = UnityEngine.Object.FindObjectOfType<GiftsPanelView>()) != null && gifts.giftItemPool[1].giftIcon.sprite != null));
        gifts.giftItemPool[1].itemToggle.isOn = true;
        gifts.sendToAllButton.onClick.Invoke();

        // A null chair_index in the request means the gift goes to the whole table.
        Assert.True(Engine.Until(() => ServerLinesSince(start).Any(l => l.Contains("\"event\":\"action:send_gift\"") && l.Contains("\"chair_index\":null"))));
        // Only chairs 0 and 1 are seated, so only they show the gift; the rest stay without a
        // sprite.
        Assert.True(Engine.Until(() => chairs.chairViewList.Take(2).All(c => c.GetComponent<ChairGiftRecievedView>().giftItemImage.sprite != null)));
        Assert.All(chairs.chairViewList.Skip(2), c => Assert.Null(c.GetComponent<ChairGiftRecievedView>().giftItemImage.sprite));

        // A gift with no picture doesn't hold back the next gift to that chair.
        string sent = ServerLinesSince(start).First(l => l.Contains("\"event\":\"action:send_gift\""));
        // The real picture URL is taken from the request the game sent, for reuse in the second
        // push.
        JToken picture = JObject.Parse(sent.Substring(sent.IndexOf('{')))["payload"]["request"]["img_url"];
        // Two gifts for chair 2, the first with an empty URL. Chair 2 must still show the second
        // one.
        foreach (JToken url in new[] { (JToken)"", picture })
            Engine.Server.Push(Table, "gameplay:gift_player", new JObject { { "success", true }, { "response", new JObject { { "gift_id", "g1" }, { "img_url", url }, { "to_chair_index", 2 }, { "from_chair_index", 0 } } } });
        Assert.True(Engine.Until(() => chairs.chairViewList[2].GetComponent<ChairGiftRecievedView>().giftItemImage.sprite != null));
        ExitToLobby();
        // The gift's reply took its price off the balance that the other tests expect.
        BonusGamesTests.RestoreLobbyBalance();
    }

    [Fact]
    public void TheEffectsSwitchAtTheTableSilencesTheTable()
    {
        PlayCashRoom();
        SeatedWithActions();
        AudioSource table = UnityEngine.Object.FindObjectOfType<GameplaySFXController>().GetComponent<AudioSource>();
        UnityEngine.Object.FindObjectOfType<AdditionalActionView>().optionMenuButtonView.optionMenuButton.onClick.Invoke();
        UpdateSFXSettings effects = null;
        Assert.True(Engine.Until(() => (effects = UnityEngine.Object.FindObjectOfType<UpdateSFXSettings>()) != null));
        UnityEngine.EventSystems.EventTrigger effectsSwitch = effects.toggleSlider.GetComponent<UnityEngine.EventSystems.EventTrigger>();

        // Each click on the switch toggles it: the first silences the table and the second
        // restores full volume.
        effectsSwitch.OnPointerClick(null);
        Assert.True(Engine.Until(() => table.volume == 0f));
        effectsSwitch.OnPointerClick(null);
        Assert.True(Engine.Until(() => table.volume == 1f));
        ExitToLobby();
    }

    /// <summary>The payload of the reply that the server pushes by that name when the user updates channel is joined.</summary>
    static JObject JoinReply(string eventName)
    {
        // The file is parsed again on each call, so Bonus can remove a key from its result without
        // changing later reads. First throws if no reply has that event.
        JArray joined = (JArray)JObject.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "replies.json")))["phx_join:" + Topic.userUpdatesChannel];
        return (JObject)joined.First(f => (string)f["event"] == eventName)["payload"];
    }

    /// <summary>The server's bonus reply at sign-in, or a copy without the referral bonus (a player with no referral offer).</summary>
    static JObject Bonus(bool withReferral)
    {
        JObject bonus = JoinReply("bonus:reply");
        if (!withReferral) ((JObject)bonus["response"]).Remove("referral_bonus");
        return bonus;
    }

    [Fact]
    public void TheTableInviteSharesALinkToThisTable()
    {
        int start = PlayCashRoom();
        SeatedWithActions();
        // With a referral bonus on offer the share asks for the invite popup (PopUpType.SHAREANDINVITE), which no view shows.
        Engine.Server.Push(Topic.userUpdatesChannel, "bonus:reply", Bonus(false));
        // Waits until the model has no referral bonus, so the share goes through the link path.
        Assert.True(Engine.Until(() => MainUpdates.instance.mainModel.userBonusModel.referralBonusModel == null));

        UnityEngine.Object.FindObjectOfType<AdditionalActionView>().inviteFriendButtonView.inviteFriendButton.onClick.Invoke();
        GameplayFriendsListView friends = null;
        Assert.True(Engine.Until(() => (friends = UnityEngine.Object.FindObjectOfType<GameplayFriendsListView>()) != null));
        Assert.True(friends.shareAndInviteButton.gameObject.activeSelf);
        friends.shareAndInviteButton.onClick.Invoke();
        // The shared game id is the part of the table topic after its last colon.
        Assert.True(Engine.Until(() => ServerLinesSince(start).Any(l => l.Contains("\"event\":\"user:shared_link\"") && l.Contains("\"game_id\":\"" + Table.Substring(Table.LastIndexOf(':') + 1) + "\""))));

        // The referral bonus is put back for the tests that follow.
        Engine.Server.Push(Topic.userUpdatesChannel, "bonus:reply", Bonus(true));
        Assert.True(Engine.Until(() => MainUpdates.instance.mainModel.userBonusModel.referralBonusModel != null));
        ExitToLobby();
    }
}
