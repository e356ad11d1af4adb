/// <summary>
/// Gathers image-message listeners into one combined delegate. Broadcast sends the model to each
/// subscribed handler in turn, and does nothing once all have unsubscribed.
/// </summary>
public class MAImageSubscription : Subscriber<MAImageMessageDelegate, MAImageMessageModel>
{
	private MAImageMessageDelegate maImageMessageDelegates;

	public void Subscribe( MAImageMessageDelegate maImageMessageDelegate )
	{
		maImageMessageDelegates += maImageMessageDelegate;
	}

	public void Unsubscribe( MAImageMessageDelegate maImageMessageDelegate )
	{
		maImageMessageDelegates -= maImageMessageDelegate;
	}

	public void Broadcast( MAImageMessageModel maImageMessageModel )
	{
		if( maImageMessageDelegates != null ) {
			maImageMessageDelegates.Invoke( maImageMessageModel );
		}
	}
}
