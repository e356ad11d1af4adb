/*
 * Holds the combined AvatarSelectedDelegate handlers. Broadcast passes the chosen AvatarModel to
 * each handler in subscription order and does nothing when none are subscribed.
 */
using DG.Tweening;

public class AvatarSelectedSubscription : Subscriber<AvatarSelectedDelegate, AvatarModel>
{

	private AvatarSelectedDelegate avatarSelectedDelegates;

	public void Subscribe(AvatarSelectedDelegate avatarSelectedDelegate)
	{
		avatarSelectedDelegates += avatarSelectedDelegate;
	}

	public void Unsubscribe(AvatarSelectedDelegate avatarSelectedDelegate)
	{
		avatarSelectedDelegates -= avatarSelectedDelegate;
	}

	public void Broadcast(AvatarModel avatarModel)
	{
		if (avatarSelectedDelegates != null)
		{
			avatarSelectedDelegates(avatarModel);
		}
	}
}
