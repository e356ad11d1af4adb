using System;
/// <summary>
/// Used for firing notification related marketing automation events, such as push token updates.
/// </summary>
public class NotificationMAEvents {

    /// <summary>
    /// Constructor
    /// </summary>
    public NotificationMAEvents()
    {
    }

    /// <summary>
    /// function to broadcast push token event
    /// </summary>
    public static void BroadcastPushTokenMAEvent(String token) {
        // The token is wrapped unchanged, with no null or empty check, and tagged
        // NOTIFICATION_SERVICES so marketing automation subscribers can recognise it.
        MarketingAutomationEvent marketingAutomationEvent = new MarketingAutomationEvent();
        marketingAutomationEvent.eventType = MarketingAutomationEventType.NOTIFICATION_SERVICES;
        PushNotificationTokenModel notificationTokenModel = new PushNotificationTokenModel(token);
        marketingAutomationEvent.eventData = notificationTokenModel;
        // Only subscribers of the MARKETING_AUTOMATION channel receive this event.
        PubSub.Broadcast(PubSubSubscriptionsType.MARKETING_AUTOMATION, marketingAutomationEvent);
    }
}
