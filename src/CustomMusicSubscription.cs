/// <summary>
/// A delegate added twice is called twice per broadcast.
/// </summary>
public class CustomMusicSubscription : Subscriber<CustomMusicDelegate, CustomMusicModel>
{
	/// <summary>
	/// Multicast delegate that holds every subscriber; it is null when nothing is subscribed.
	/// </summary>
	private CustomMusicDelegate customMusicDelegates;

	public void Subscribe(CustomMusicDelegate customMusicDelegate)
	{
		customMusicDelegates += customMusicDelegate;
	}

	public void Unsubscribe(CustomMusicDelegate customMusicDelegate)
	{
		// Removing a delegate that was never added leaves the list as it was.
		customMusicDelegates -= customMusicDelegate;
	}

	public void Broadcast(CustomMusicModel customMusicModel)
	{
		// Guards the case where no one subscribed or everyone has unsubscribed.
		if (customMusicDelegates != null)
		{
			customMusicDelegates(customMusicModel);
		}
	}
}
