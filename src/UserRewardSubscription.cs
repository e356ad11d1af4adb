/// <summary>
/// Keeps the reward listeners as one multicast delegate; Broadcast calls each in subscription order
/// and does nothing while none is subscribed.
/// </summary>
public class UserRewardSubscription : Subscriber<UserRewardDelegate, UserRewardModel>
{
	private UserRewardDelegate userRewardDelegates;

	public void Subscribe(UserRewardDelegate userRewardDelegate)
	{
		userRewardDelegates += userRewardDelegate;
	}

	public void Unsubscribe(UserRewardDelegate userRewardDelegate)
	{
		userRewardDelegates -= userRewardDelegate;
	}

	public void Broadcast(UserRewardModel userRewardModel)
	{
		if (userRewardDelegates != null)
		{
			userRewardDelegates(userRewardModel);
		}
	}
}
