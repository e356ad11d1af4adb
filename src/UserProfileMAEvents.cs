/// <summary>
/// Wraps user-profile changes as marketing-automation events. Each method creates a
/// MarketingAutomationEvent, sets its type, attaches a payload model built from its arguments where
/// it has one, and publishes it on the MARKETING_AUTOMATION channel.
/// </summary>
public class UserProfileMAEvents {

  public static void BroadcastUserProfileUpdatedMAEvent (UserProfile userProfile) {
    // A null profile publishes nothing, so callers may pass the model unchecked.
    if(userProfile == null) {
      return;
    }
    MarketingAutomationEvent maEvent = new MarketingAutomationEvent ();
    maEvent.eventType = MarketingAutomationEventType.USER_PROFILE_UPDATED;

    UserProfileMAModel userProfileMAModel = new UserProfileMAModel (userProfile);
    maEvent.eventData = userProfileMAModel;

    PubSub.Broadcast (PubSubSubscriptionsType.MARKETING_AUTOMATION, maEvent);
  }

  /// <summary>
  /// Nulls are passed on as given; UserProfileUpdates sends null for an amount missing from the
  /// response.
  /// </summary>
  public static void BroadcastUserChipsGoldsUpdatedMAEvent (long? chips, long? golds) {
    MarketingAutomationEvent maEvent = new MarketingAutomationEvent ();
    maEvent.eventType = MarketingAutomationEventType.USER_CHIPS_GOLDS_UPDATED;

    UserChipsGoldsMAModel userChipsGoldsMAModel = new UserChipsGoldsMAModel (chips, golds);
    maEvent.eventData = userChipsGoldsMAModel;

    PubSub.Broadcast (PubSubSubscriptionsType.MARKETING_AUTOMATION, maEvent);
  }

  public static void BroadcastUserClaimedWelcomeBonusMAEvent () {
    MarketingAutomationEvent maEvent = new MarketingAutomationEvent ();
    maEvent.eventType = MarketingAutomationEventType.USER_CLAIMED_WELCOME_BONUS;

    UserClaimedWelcomeBonusMAModel userClaimedWelcomeBonusMAModel = new UserClaimedWelcomeBonusMAModel ();
    maEvent.eventData = userClaimedWelcomeBonusMAModel;

    PubSub.Broadcast (PubSubSubscriptionsType.MARKETING_AUTOMATION, maEvent);
  }

  // FB Merge Events
  public static void BroadcastFacebookMergeUserCancelledMAEvent () {
    // This event carries no eventData at all, unlike the welcome-bonus event, whose payload is
    // built with no arguments.
    MarketingAutomationEvent maEvent = new MarketingAutomationEvent ();
    maEvent.eventType = MarketingAutomationEventType.FACEBOOK_MERGE_USER_CANCELLED;

    PubSub.Broadcast (PubSubSubscriptionsType.MARKETING_AUTOMATION, maEvent);
  }
}
