/*
 * Wraps an unlocked achievement in a marketing automation event that carries a
 * UserAchievementUnlockedMAModel, and broadcasts it on the MARKETING_AUTOMATION PubSub channel.
 */
using UnityEngine;

public class AchievementsMAUpdates
{
    public static void BroadcastAchievementUnlockedMAEvent (Achievement achievement)
    {
        // A null achievement is dropped here, because the model constructor reads its uid and
        // name.
        if (achievement == null) {
            return;
        }

        MarketingAutomationEvent marketingAutomationEvent = new MarketingAutomationEvent ();
        marketingAutomationEvent.eventType =MarketingAutomationEventType.USER_ACHIEVEMENT_UNLOCKED;
        UserAchievementUnlockedMAModel eventData = new UserAchievementUnlockedMAModel (achievement);
        marketingAutomationEvent.eventData = eventData;
        PubSub.Broadcast (PubSubSubscriptionsType.MARKETING_AUTOMATION, marketingAutomationEvent);
    }
}
