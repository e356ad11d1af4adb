/*
 * Drives the booted game through Home with canned DeltaDNA engagement answers, then checks what
 * the views show and what reaches DeltaDNA's recorded events and the Google Analytics hits.
 * LoadHome boots the engine once, sets the answer for one decision point, reloads Home and waits
 * for the new HomeView. The engine is one shared static world, so tests count matching events
 * before acting and look only for growth. Answers are cleared once used, so later Home loads in
 * the same run get no engagement.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DeltaDNA;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

public class AnalyticsTests
{
    static Dictionary<string, object> Parameters(Dictionary<string, object> parameters)
    {
        // Engagement answers carry their action under a "parameters" key; ShowImageMessage adds an
        // "image" key beside it, at the top level.
        return new Dictionary<string, object> { { "parameters", parameters } };
    }

    /// <summary>Home loaded again, so that its decision points ask DeltaDNA for engagements, which get these answers.</summary>
    static void LoadHome(string decisionPoint, Dictionary<string, object> answer)
    {
        Engine.Boot();
        ServerLog.WaitForLobbyData();
        DDNA.Instance.engagementAnswersForTests.Clear();
        // A null answer leaves none set, which is how the rate test reloads a plain Home.
        if (answer != null) DDNA.Instance.engagementAnswersForTests[decisionPoint] = answer;
        // LoadScene only queues the load, which runs at the end of a frame, so the old HomeView
        // can still be found right after the call. The wait therefore needs a different instance,
        // not just any HomeView.
        HomeView shown = Object.FindObjectOfType<HomeView>();
        SceneManager.LoadScene(SceneConstants.HOME_SCENE);
        Assert.True(Engine.Until(() => Object.FindObjectOfType<HomeView>() != null && Object.FindObjectOfType<HomeView>() != shown));
    }

    static List<Dictionary<string, object>> Recorded(string name)
    {
        // Events are matched on eventName alone and returned oldest first, so Last() below is the
        // newest.
        return DDNA.Instance.recordedEvents.Where(e => (string)e["eventName"] == name).ToList();
    }

    [Fact]
    public void ARegularOfferFromEngageIsShownAndItsFailedPurchaseReachesBothAnalytics()
    {
        Dictionary<string, object> offer = new Dictionary<string, object> { { "productID", "offer_500k" }, { "inGameOfferType", "REGULAR_CHIPS_OFFER" } };
        LoadHome(MarketingAutomationDecisionPoint.lobbyRegularOffer,
            Parameters(new Dictionary<string, object> { { "inGameActionType", "GAME_PARAMETERS" }, { "offerData", offer } }));
        Assert.True(DDNA.Instance.HasStarted);
        Assert.Equal("u1", DDNA.Instance.UserID);
        Assert.Equal("u1", AppsFlyer.customerUserId);
        HomeRegularOfferView offerView = Object.FindObjectOfType<HomeRegularOfferView>();
        Assert.True(Engine.Until(() => offerView.homeRegularOfferPanelView.offerValues.text == "500K Chips" && UnityIAPManager.instance.IsInitialized()));
        // Cleared before the purchase so no later Home load in this run gets the offer again.
        DDNA.Instance.engagementAnswersForTests.Clear();
        GoogleAnalyticsV4 ga = GameObject.FindGameObjectWithTag("GA").GetComponent<GoogleAnalyticsV4>();
        // Baselines taken now, because earlier tests may already have recorded the same failure
        // event and hit.
        int failures = Recorded("transactionFailure").Count, hits = ga.sentHits.Count(h => h == "event IAP/Fail_Purchase/PaymentDeclined/0");

        offerView.purchaseOfferButton.onClick.Invoke();

        Assert.True(Engine.Until(() => Recorded("transactionFailure").Count > failures
            && ga.sentHits.Count(h => h == "event IAP/Fail_Purchase/PaymentDeclined/0") > hits));
        Dictionary<string, object> sent = (Dictionary<string, object>)Recorded("transactionFailure").Last()["eventParams"];
        Assert.Equal("PaymentDeclined", sent["transactionFailureReason"]);
        // The failure carries the store's full product id, not the short "offer_500k" from the
        // offer.
        Assert.Equal("com.telvaria.google.offer_500k", sent["productID"]);
    }

    [Fact]
    public void AnOfferOfATypeTheGameDoesNotNameIsStillRead()
    {
        Engine.Boot();
        List<InAppOfferModel> offers = new List<InAppOfferModel>();
        // Subscribed before Home loads, since the popup is raised during the load's engagement.
        PopUpDelegate onPopUp = popUp => { if (popUp.popUpType == PopUpType.IN_APP_OFFER) offers.Add((InAppOfferModel)popUp.data); };
        PubSub.Subscribe(PubSubSubscriptionsType.POP_UP, onPopUp);
        Dictionary<string, object> offer = new Dictionary<string, object> { { "productID", "offer_500k" }, { "inGameOfferType", "IN_APP_PURCHASE" } };
        LoadHome(MarketingAutomationDecisionPoint.lobbyDecisionPoint,
            Parameters(new Dictionary<string, object> { { "inGameActionType", "GAME_PARAMETERS" }, { "offerData", offer } }));
        bool read = Engine.Until(() => offers.Count > 0);
        // Removed before the asserts, so a failing assert cannot leave the handler on the shared
        // PubSub.
        PubSub.Unsubscribe(PubSubSubscriptionsType.POP_UP, onPopUp);
        DDNA.Instance.engagementAnswersForTests.Clear();

        Assert.True(read);
        Assert.Equal("offer_500k", offers[0].productID);
        // An offer type the game does not list is still read, and its type comes out as FREE.
        Assert.Equal(InAppOfferType.FREE, offers[0].inGameOfferType);
    }

    /// <summary>Home loaded again with an Engage image message on screen.</summary>
    static ImageMessage ShowImageMessage()
    {
        Dictionary<string, object> imageMessage = Parameters(new Dictionary<string, object> { { "inGameActionType", "IMAGE_MESSAGE" } });
        // An empty image entry is enough for the message to show.
        imageMessage["image"] = new Dictionary<string, object>();
        LoadHome(MarketingAutomationDecisionPoint.lobbyDecisionPoint, imageMessage);
        Assert.True(Engine.Until(() => ImageMessage.Showing != null));
        DDNA.Instance.engagementAnswersForTests.Clear();
        return ImageMessage.Showing;
    }

    [Fact]
    public void AnImageMessageFromEngageIsShownOnHomeAndItsRateActionOpensTheStore()
    {
        ShowImageMessage();
        int rated = Recorded(MarketingAutomationEventName.rateUsClicked).Count;

        TextWriter console = Console.Out;
        StringWriter written = new StringWriter();
        // Console output is captured to catch the URL opening; the finally restores it even if Act
        // throws.
        Console.SetOut(written);
        try { ImageMessage.Showing.Act("rate", InAppMessageAction.rateApp); }
        finally { Console.SetOut(console); }

        Assert.Contains("[OpenURL] market://", written.ToString());
        Assert.True(Engine.Until(() => Recorded(MarketingAutomationEventName.rateUsClicked).Count > rated));

        // Reloading Home with no answer must take the message down within ten frames.
        LoadHome(null, null);
        Engine.Frames(10);
        Assert.Null(ImageMessage.Showing);
    }

    [Fact]
    public void AnImageMessagesPushActionRegistersOnceThenSendsTheSavedToken()
    {
        // Counted before anything is sent, since registrations from earlier tests stay recorded.
        int sent = Recorded("notificationServices").Count;
        // Exactly one registration is answered, with this token.
        DDNA.Instance.AndroidNotifications.AnswerNextRegistration("push-token-1");
        ShowImageMessage().Act("push", InAppMessageAction.enablePushNotificationAction);

        Assert.True(Engine.Until(() => Recorded("notificationServices").Count == sent + 1));
        Assert.Equal("push-token-1", PersistantPlayerPref.instance.getPushNotificationValue());
        Assert.Equal("push-token-1", ((Dictionary<string, object>)Recorded("notificationServices").Last()["eventParams"])["pushNotificationToken"]);

        // No token is answered now: a new registration would fail and send nothing.
        ShowImageMessage().Act("push", InAppMessageAction.enablePushNotificationAction);

        // The second send must reuse the saved token, as the count rises by one more while the
        // token stays the same.
        Assert.True(Engine.Until(() => Recorded("notificationServices").Count == sent + 2));
        Assert.Equal("push-token-1", ((Dictionary<string, object>)Recorded("notificationServices").Last()["eventParams"])["pushNotificationToken"]);
    }

    [Fact]
    public void ADismissedImageMessageTurnsHomesInputBackOn()
    {
        ImageMessage message = ShowImageMessage();
        // While the message shows, Home's EventSystem is off, so no object with that tag is found.
        Assert.Null(GameObject.FindGameObjectWithTag("EventSystem"));

        message.Dismiss();

        Assert.NotNull(GameObject.FindGameObjectWithTag("EventSystem"));
        Assert.Null(ImageMessage.Showing);
    }
}
