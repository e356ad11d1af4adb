/// <summary>
/// Multicast holder for AchievementsDelegate handlers. Subscribe and Unsubscribe combine and remove
/// delegates, and Broadcast passes the same model to each handler in subscription order; with no
/// handlers it does nothing.
/// </summary>
public class AchievementsSubscription : Subscriber<AchievementsDelegate, AchievementsModel>
{
	private AchievementsDelegate achievementsDelegates;

	public void Subscribe(AchievementsDelegate achievementsDelegate)
	{
		achievementsDelegates += achievementsDelegate;
	}

	public void Unsubscribe(AchievementsDelegate achievementsDelegate)
	{
		achievementsDelegates -= achievementsDelegate;
	}

	public void Broadcast(AchievementsModel achievementsModel)
	{
		if (achievementsDelegates != null)
		{
			achievementsDelegates(achievementsModel);
		}
	}
}
