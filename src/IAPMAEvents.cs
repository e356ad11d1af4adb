/// <summary>
/// Wraps purchase outcomes and IAP item taps in MarketingAutomationEvent objects and publishes each
/// one on the MARKETING_AUTOMATION PubSub topic. A success event carries an
/// IAPPurchaseSuccessMAModel, which also parses the receipt. A failure event carries an
/// IAPPurchaseFailureMAModel holding the reason. A click carries only the IAP id string, and a
/// verified success carries the given IAPPurchaseSucessEvent unchanged. A verified failure sets no
/// eventData. The type of eventData therefore varies with eventType, so a receiver has to check
/// eventType before using it. The methods are static and keep no state, so any call order works.
/// </summary>
public class IAPMAEvents
{
    public IAPMAEvents()
    {
    }

    public static void BroadcastIAPPurchaseSuccessMAEvent(IAPModel iapModel, string transactionID, string receipt)
    {
        MarketingAutomationEvent maEvent = new MarketingAutomationEvent();
        maEvent.eventType = MarketingAutomationEventType.IAP_PURCHASE_SUCCESS;

        IAPPurchaseSuccessMAModel model = new IAPPurchaseSuccessMAModel(iapModel, transactionID, receipt);
        maEvent.eventData = model;

        PubSub.Broadcast(PubSubSubscriptionsType.MARKETING_AUTOMATION, maEvent);
    }

    public static void BroadcastIAPPurchaseFailureMAEvent(IAPModel iapModel, string failureReason)
    {
        MarketingAutomationEvent maEvent = new MarketingAutomationEvent();
        maEvent.eventType = MarketingAutomationEventType.IAP_PURCHASE_FAILURE;

        IAPPurchaseFailureMAModel model = new IAPPurchaseFailureMAModel(iapModel, failureReason);
        maEvent.eventData = model;

        PubSub.Broadcast(PubSubSubscriptionsType.MARKETING_AUTOMATION, maEvent);
    }

	public static void BroadcastIAPItemClicked(string iapId)
	{
		MarketingAutomationEvent maEvent = new MarketingAutomationEvent();
		maEvent.eventType = MarketingAutomationEventType.IAP_ITEM_CLICKED;
		maEvent.eventData = iapId;

        PubSub.Broadcast(PubSubSubscriptionsType.MARKETING_AUTOMATION, maEvent);
    }

    public static void BroadcastIAPPurchaseFailureVerified()
    {
        MarketingAutomationEvent maEvent = new MarketingAutomationEvent();
        maEvent.eventType = MarketingAutomationEventType.IAP_PURCHASE_FAILURE_VERIFIED;

        PubSub.Broadcast(PubSubSubscriptionsType.MARKETING_AUTOMATION, maEvent);
    }

    public static void BroadcastIAPPurchaseSuccessVerified(IAPPurchaseSucessEvent iapPurchaseSuccessEvent)
    {
        MarketingAutomationEvent maEvent = new MarketingAutomationEvent();
        maEvent.eventType = MarketingAutomationEventType.IAP_PURCHASE_SUCCESS_VERIFIED;
        maEvent.eventData = iapPurchaseSuccessEvent;

        PubSub.Broadcast(PubSubSubscriptionsType.MARKETING_AUTOMATION, maEvent);
    }
}
