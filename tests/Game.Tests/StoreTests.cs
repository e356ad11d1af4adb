using System.Collections.Generic;
using System.Linq;
using GameServerStandIn;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

public class StoreTests
{
    static int ServerLinesWith(string text)
    {
        // The server's line list is shared, so it is read under its lock; callers take a count
        // before and after an action to see what that action sent.
        lock (GameServer.lines) return GameServer.lines.Count(l => l.Contains(text));
    }

    /// <summary>Home with its offer shown, as an in-app offer for the catalogue's offer pack brings it.</summary>
    static HomeRegularOfferView HomeOffer()
    {
        Engine.Boot();
        ServerLog.WaitForLobbyData();
        if (SceneManager.GetActiveScene().name != SceneConstants.HOME_SCENE) SceneManager.LoadScene(SceneConstants.HOME_SCENE);
        // Both the view and IAP initialization are awaited, so the later button click reaches a
        // ready store.
        Assert.True(Engine.Until(() => Object.FindObjectOfType<HomeRegularOfferView>() != null && UnityIAPManager.instance.IsInitialized()));
        HomeRegularOfferView offerView = Object.FindObjectOfType<HomeRegularOfferView>();
        InAppOfferModel offer = new InAppOfferModel { productID = "offer_500k", inGameOfferType = InAppOfferType.REGULAR_CHIPS_OFFER };
        PopUpUpdates.BroadcastInAppMessageOfferView(offer);
        // Waiting for this text shows that the broadcast offer has reached the panel before its
        // price is read.
        Assert.True(Engine.Until(() => offerView.homeRegularOfferPanelView.offerValues.text == "500K Chips"));
        Assert.Equal("USD 1.99", offerView.homeRegularOfferPanelView.offerPrice.text);
        return offerView;
    }

    internal static List<string> SnackbarsDuring(System.Func<bool> until)
    {
        List<string> shown = new List<string>();
        SnackbarDelegate onSnackbar = message => shown.Add(message.data as string);
        PubSub.Subscribe(PubSubSubscriptionsType.SNACKBAR, onSnackbar);
        Engine.Until(until);
        // The extra frames catch snackbars published just after the condition turns true, and
        // unsubscribing keeps this handler out of later tests.
        Engine.Frames(3);
        PubSub.Unsubscribe(PubSubSubscriptionsType.SNACKBAR, onSnackbar);
        return shown;
    }

    [Fact]
    public void AnUnpaidHomeOfferPurchaseShowsTheFailureAndSendsNothing()
    {
        HomeRegularOfferView offerView = HomeOffer();
        // A baseline is taken because earlier tests may already have sent purchases.
        int purchasesSent = ServerLinesWith("\"event\":\"purchase:iap\"");
        List<IAPResult> results = new List<IAPResult>();
        IAPResultDelegate onResult = result => results.Add(result);
        PubSub.Subscribe(PubSubSubscriptionsType.IAP_RESULT, onResult);

        offerView.purchaseOfferButton.onClick.Invoke();
        List<string> shown = SnackbarsDuring(() => results.Count > 0);

        PubSub.Unsubscribe(PubSubSubscriptionsType.IAP_RESULT, onResult);
        Assert.Equal(IAPResultType.IAP_Purchase_Failed, results.Single().resultType);
        Assert.Equal("PaymentDeclined", results[0].message);
        Assert.Contains(SnackbarMessages.purchaseFailure, shown);
        // The frames give any stray purchase event time to reach the server before the counts are
        // compared.
        Engine.Frames(20);
        Assert.Equal(purchasesSent, ServerLinesWith("\"event\":\"purchase:iap\""));
    }

    [Fact]
    public void APaidPurchaseGoesToTheServerWithItsReceiptAndTheChipsAreCredited()
    {
        HomeRegularOfferView offerView = HomeOffer();
        // The first test does not call this and gets PaymentDeclined.
        StoreStandIn.AnswerNextPurchasePaid();

        offerView.purchaseOfferButton.onClick.Invoke();
        // The balance starts at 50,000, so 50,000 plus the 500,000 pack gives 550,000.
        List<string> shown = SnackbarsDuring(() => MainUpdates.instance.mainModel.userProfile.chips == 550000);

        Assert.Equal(550000L, MainUpdates.instance.mainModel.userProfile.chips);
        Assert.Contains(SnackbarMessages.purchaseSuccessFull, shown);
        string sent;
        lock (GameServer.lines) sent = GameServer.lines.Last(l => l.Contains("\"event\":\"purchase:iap\""));
        Assert.Contains("\"iap_id\":\"com.telvaria.google.offer_500k\"", sent);
        Assert.Contains("stand-in receipt for com.telvaria.google.offer_500k", sent);
        // The credited chips are undone so other tests' balance arithmetic holds.
        BonusGamesTests.RestoreLobbyBalance();
    }

    [Fact]
    public void AWatchedVideoIsReportedAndItsRewardShown()
    {
        Engine.Boot();
        ServerLog.WaitForLobbyData();
        if (SceneManager.GetActiveScene().name != SceneConstants.HOME_SCENE) SceneManager.LoadScene(SceneConstants.HOME_SCENE);
        Assert.True(Engine.Until(() => Object.FindObjectOfType<HomeVideoWatchButtonView>() != null));
        HomeVideoWatchButtonView videoButton = Object.FindObjectOfType<HomeVideoWatchButtonView>();
        Assert.True(Engine.Until(() => videoButton.chipsCountText.text == "$ 10,000"));
        // A first try finds no ad ready: its error banner is waiting or on screen while the reward comes.
        videoButton.videWatchButton.onClick.Invoke();
        // This answer is queued after the first click, so only the second click plays an ad to the
        // end.
        AdsStandIn.AnswerNextShow(ShowResult.Finished);

        videoButton.videWatchButton.onClick.Invoke();
        // 50,000 plus the 10,000 reward shown on the button gives 60,000.
        List<string> shown = SnackbarsDuring(() => MainUpdates.instance.mainModel.userProfile.chips == 60000);

        // This is an exact count rather than a baseline, because the failed first try sent no
        // success event.
        Assert.Equal(1, ServerLinesWith("\"event\":\"video_watch:success\",\"payload\":{\"request\":{\"video_id\":\"rewardedVideo\"}"));
        Assert.Contains(SnackbarMessages.getBonusMessage(BonusSnackbarType.VIDEO_WATCH), shown);
        // The reward's banner, still queued when the new balance came in, follows the others.
        Assert.True(Engine.Until(() => SnackbarView.instance.snackbarPanelView.defaultMessage.text == SnackbarMessages.getBonusMessage(BonusSnackbarType.VIDEO_WATCH), 60f));
        BonusGamesTests.RestoreLobbyBalance();
    }
}
