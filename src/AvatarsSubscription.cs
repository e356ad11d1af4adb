/// <summary>
/// A delegate added twice is called twice per broadcast.
/// </summary>
public class AvatarsSubscription : Subscriber<AvatarsDelegate, AvatarsModel>
{
	private AvatarsDelegate avatarsDelegates;

	public void Subscribe(AvatarsDelegate avatarsDelegate)
	{
		avatarsDelegates += avatarsDelegate;
	}

	public void Unsubscribe(AvatarsDelegate avatarsDelegate)
	{
		avatarsDelegates -= avatarsDelegate;
	}

	public void Broadcast(AvatarsModel avatarsModel)
	{
		if (avatarsDelegates != null)
		{
			avatarsDelegates(avatarsModel);
		}
	}
}
