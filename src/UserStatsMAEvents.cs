/// <summary>
/// Builds marketing-automation events for rank, stats and level changes; each is typed and
/// published on the MARKETING_AUTOMATION channel through PubSub.
/// </summary>
public class UserStatsMAEvents {

  /// <summary>
  /// Ranks are passed on as nullable values without a check.
  /// </summary>
  public static void BroadcastUserLeaderboardRankMAEvent (long? globalRank, long? countryRank) {
    MarketingAutomationEvent maEvent = new MarketingAutomationEvent ();
    maEvent.eventType = MarketingAutomationEventType.USER_LEADERBOARD_RANK_UPDATED;

    UserLeaderboardRankMAModel userLeaderboardRankMAModel = new UserLeaderboardRankMAModel (globalRank, countryRank);
    maEvent.eventData = userLeaderboardRankMAModel;

    PubSub.Broadcast (PubSubSubscriptionsType.MARKETING_AUTOMATION, maEvent);
  }

  /// <summary>
  /// Either model may be null; UserStatsMAModel then just leaves out its parameters.
  /// </summary>
  public static void BroadcastUserStatsMAEvent(UserStatsModel userStatsModel, TournamentStatsModel tournamentStatsModel) {
    MarketingAutomationEvent maEvent = new MarketingAutomationEvent ();
    maEvent.eventType = MarketingAutomationEventType.USER_STATS_UPDATED;

    UserStatsMAModel userStatsMAModel = new UserStatsMAModel (userStatsModel, tournamentStatsModel);
    maEvent.eventData = userStatsMAModel;

    PubSub.Broadcast (PubSubSubscriptionsType.MARKETING_AUTOMATION, maEvent);
  }

  public static void BroadcastUserLevelUpMAEvent(long? currentLevel) {
    // A null level publishes nothing, which also keeps the cast to long below from throwing.
    if (currentLevel == null) {
      return;
    }

    MarketingAutomationEvent maEvent = new MarketingAutomationEvent ();
    maEvent.eventType = MarketingAutomationEventType.USER_LEVEL_UP;

    UserLevelUpMAModel userLevelUpMAModel = new UserLevelUpMAModel ( (long) currentLevel);
    maEvent.eventData = userLevelUpMAModel;

    PubSub.Broadcast (PubSubSubscriptionsType.MARKETING_AUTOMATION, maEvent);
  }

}
