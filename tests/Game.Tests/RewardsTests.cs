/*
 * Drives the reward flows end to end: server events are pushed onto the user-updates channel
 * through Engine.Server, the tests wait for the resulting Unity views, press their buttons, and
 * check both the on-screen text and what the client sent. Outgoing requests are checked by taking
 * BonusGamesTests.Mark before an action and asking BonusGamesTests.Sent for the named event after
 * that mark. Claim is the shared last step of every reward, and SocialTests reuses it. Tests that
 * add chips end with BonusGamesTests.RestoreLobbyBalance.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class RewardsTests
{
    /// <summary>
    /// Every push is wrapped as a successful reply, with the given object under "response", so
    /// handlers see the same envelope the server uses.
    /// </summary>
    static void Push(string eventName, JObject response)
    {
        Engine.Server.Push(Topic.userUpdatesChannel, eventName, new JObject { { "success", true }, { "response", response } });
    }

    /// <summary>The player reaches level 2, with 10,000 chips and 1 gold to claim.</summary>
    static void PushLevelUp()
    {
        JObject claims = new JObject { { "levels_to_claim", 1 }, { "golds_to_claim", 1 }, { "chips_to_claim", 10000 }, { "current_level", 2 } };
        // The claim data sits inside level_update next to the level move from 1 to 2, so one push
        // carries both the level change and its rewards.
        Push("level:up", new JObject { { "level_update", new JObject { { "user_id", "u1" }, { "current_level", 2 }, { "previous_level", 1 }, { "levelup_claims", claims } } } });
    }

    /// <summary>Waits for the reward-claim panel, checks what it offers, claims, and waits for it to close.</summary>
    internal static void Claim(string offered)
    {
        UserRewardClaimPanelView panel = null;
        // The panel is assigned inside the wait condition, so the instance that ended the wait is
        // the one checked and clicked below.
        Assert.True(Engine.Until(() => (panel = Object.FindObjectOfType<UserRewardClaimPanelView>()) != null));
        // The match is exact text, for example "$5,000 Chips" or "$10,000 Chips & 1 Gold".
        Assert.Equal(offered, panel.rewardsValueText.text);
        panel.claimButton.onClick.Invoke();
        // Waiting for the panel to go keeps a later Claim from finding this same panel again.
        Assert.True(Engine.Until(() => Object.FindObjectOfType<UserRewardClaimPanelView>() == null));
    }

    [Fact]
    public void DailyBonusClaimRestartsTheCountdownFromTheReply()
    {
        BonusGamesTests.AtHome();
        UserDailyBonusModel daily = MainUpdates.instance.mainModel.userBonusModel.userDailyBonusModel;
        // The bonus can be claimed only once its countdown has run out, and the button is checked
        // for that below.
        Assert.True(Engine.Until(() => daily.timeToNextBonusInSeconds <= 0));
        HomeDailyBonusView view = Object.FindObjectOfType<HomeDailyBonusView>();
        Assert.True(view.dailyBonusButton.interactable);
        int mark = BonusGamesTests.Mark();

        view.dailyBonusButton.onClick.Invoke();
        Claim("$5,000 Chips");

        Assert.NotNull(BonusGamesTests.Sent(mark, "daily_bonus:claim"));
        // The model is read again after the claim, so the checks see whichever object holds the
        // countdown from the reply.
        daily = MainUpdates.instance.mainModel.userBonusModel.userDailyBonusModel;
        // 86400 seconds is one day; the ten-second range allows for the frames that pass between
        // the reply and this check.
        Assert.InRange(daily.timeToNextBonusInSeconds.Value, 86390, 86400);
        Assert.False(view.dailyBonusButton.interactable);
        long before = daily.timeToNextBonusInSeconds.Value;
        // A smaller value later shows the countdown is ticking and not just set once.
        Assert.True(Engine.Until(() => daily.timeToNextBonusInSeconds < before));
        // The timer text must be the current countdown formatted by NumberToTimer.
        Assert.Equal(NumberToTimer.Format(daily.timeToNextBonusInSeconds.Value), view.timerText.text);
    }

    [Fact]
    public void LevelUpShowsItsRewardAndTheClaimAddsTheChips()
    {
        BonusGamesTests.AtHome();
        int mark = BonusGamesTests.Mark();
        PushLevelUp();

        Claim("$10,000 Chips & 1 Gold");

        Assert.NotNull(BonusGamesTests.Sent(mark, "user_level_up:claim"));
        // After the claim reply, no level-up rewards remain claimable.
        Assert.False(MainUpdates.instance.mainModel.levelUpClaimsModel.canClaim());
        HomeUserProfileView profile = Object.FindObjectOfType<HomeView>().lobbyUserProfile;
        // Waits for the lobby profile to show the balance after the 10,000-chip claim.
        Assert.True(Engine.Until(() => profile.virtualChipsText.text == "$60,000"));
        BonusGamesTests.RestoreLobbyBalance();
    }

    [Fact]
    public void UnlockedAchievementWaitsInTheMessageCentreAndItsClaimSendsItsUid()
    {
        BonusGamesTests.AtHome();
        Push("user_achievement:new_unlocked", new JObject { { "achievement", new JObject { { "uid", "a1" } } } });
        // The claim list names the same uid a1 that was just unlocked, so the message centre gets
        // one waiting item.
        Push("user_achievements:claim", new JObject { { "user_achievements_to_claim", new JArray(new JObject { { "uid", "a1" } }) } });

        AchievementUnlockPanelView unlocked = null;
        Assert.True(Engine.Until(() => (unlocked = Object.FindObjectOfType<AchievementUnlockPanelView>()) != null));
        Assert.Equal("First Win", unlocked.achivementNameText.text);
        // The unlock panel leaves without any click.
        Assert.True(Engine.Until(() => Object.FindObjectOfType<AchievementUnlockPanelView>() == null));

        MessageCentreNotificationView button = Object.FindObjectOfType<MessageCentreNotificationView>();
        // The count of 1 is the single waiting achievement claim.
        Assert.True(Engine.Until(() => button.notificationCountText.text == "1"));
        button.messageCentreButton.onClick.Invoke();
        MessageItemView item = null;
        Assert.True(Engine.Until(() => (item = Object.FindObjectsOfType<MessageItemView>().FirstOrDefault(i => i.descriptionTitleText.text == "First Win")) != null));
        int mark = BonusGamesTests.Mark();
        item.itemButton.onClick.Invoke();
        // Pressing the item closes the message centre at once, before the claim panel is handled.
        Assert.Null(Object.FindObjectOfType<MessageCentrePanelView>());

        Claim("$1,000 Chips & 1 Gold");

        Assert.Equal("a1", (string)BonusGamesTests.Sent(mark, "achievement:claim")["request"]["uid"]);
        // Once claimed, the item no longer counts as waiting.
        Assert.True(Engine.Until(() => button.notificationCountText.text == "0"));

        // A medal with no unlocked image leaves at once, and the next reward follows it.
        JObject catalogue = JObject.FromObject(MainUpdates.instance.mainModel.achievementsModel);
        JObject noImage = (JObject)catalogue.DeepClone();
        noImage["achievements"][0]["unlocked_small_image_url"] = null;
        Push("achievements:reply", noImage);
        // Waits until the reply has reached the model, so the unlock below meets a medal with no
        // image.
        Assert.True(Engine.Until(() => MainUpdates.instance.mainModel.achievementsModel.achievements[0].unlockedSmallImageURL == null));
        Push("user_achievement:new_unlocked", new JObject { { "achievement", new JObject { { "uid", "a1" } } } });
        PushLevelUp();
        // A level-up panel appearing and being claimed shows that the imageless medal did not hold
        // back the next reward.
        Claim("$10,000 Chips & 1 Gold");
        Push("achievements:reply", catalogue);
        BonusGamesTests.RestoreLobbyBalance();
    }

    [Fact]
    public void OfferCodeIsRedeemedOnlyWhenTheServerListsItAsEligible()
    {
        BonusGamesTests.AtHome();
        // The panel starts hidden, so any later content comes from the offer replies below.
        FreeChipsControllerView panel = FreeChipsController.instance.freeChipsServerVerifier.freeChipsControllerView;
        Assert.False(panel.gameObject.activeSelf);
        int mark = BonusGamesTests.Mark();
        // An offer code the server does not list as eligible.
        PopUpUpdates.BroadcastInAppMessageOfferView(new InAppOfferModel { productID = "NOSUCHCODE", inGameOfferType = InAppOfferType.free_chip_xsell });
        // The client leaves the bonus channel once it has handled the reply.
        Assert.True(Engine.Until(() => BonusGamesTests.Lines(mark).SkipWhile(l => !l.Contains("offer_code:is_eligible:reply")).Any(l => l.Contains("\"v2_0:bonus:channel\",\"event\":\"phx_leave\""))));
        Assert.Null(MainUpdates.instance.mainModel.freeChipsBonusModel);
        // An ineligible code stores no bonus model and leaves the chips text empty.
        Assert.Equal("", panel.chipsValueText.text);

        PopUpUpdates.BroadcastInAppMessageOfferView(new InAppOfferModel { productID = "FREECHIPS", inGameOfferType = InAppOfferType.free_chip_xsell });
        // The eligible code fills the panel with its $50,000 amount.
        Assert.True(Engine.Until(() => panel.chipsValueText.text == "$50,000"));
        panel.claimButton.onClick.Invoke();
        Assert.True(Engine.Until(() => !panel.gameObject.activeSelf));
        Assert.Equal("FREECHIPS", (string)BonusGamesTests.Sent(mark, "redeem:offer_code")["request"]["offer_code"]);
        // Redeeming clears the stored bonus, so a later offer starts from nothing.
        Assert.Null(MainUpdates.instance.mainModel.freeChipsBonusModel);
    }
}
