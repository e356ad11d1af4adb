/**
 * Subscriber class to the Lobby item click.
 * This class has a list of subcribed delegates of type LobbyViewItemClickDelegate
 * When new delegates subscribes it gets added to the list and when they removes they are Deleted from the list.
 * 
 * */
public class LobbyViewItemClickSubscription : Subscriber <LobbyViewItemClickDelegate, LobbyViewItemClickModel>
{   
	
	LobbyViewItemClickDelegate lobbyViewItemClickDelegates;

	/**
	 * Method to subscribe to delegate.
	 * Subcribes the delegate to the list created.
	 * */
	public void Subscribe( LobbyViewItemClickDelegate lobbyViewItemClickDelegate)
	{
		// A multicast add. Subscribing the same delegate twice makes it run twice per Broadcast.
		this.lobbyViewItemClickDelegates += lobbyViewItemClickDelegate;
	}

	/**
     * Method to Unscbscribe to delegate.
     * Subcribed delegate will be removed form the list.
     * */
	public void Unsubscribe ( LobbyViewItemClickDelegate lobbyViewItemClickDelegate)
	{			
		// Removes one occurrence. Removing a delegate that was never added has no effect.
		this.lobbyViewItemClickDelegates -= lobbyViewItemClickDelegate;
	}

	/**
	 * Method to Invoke the action in the subscibed delegate delegates
     * */
	public void Broadcast ( LobbyViewItemClickModel lobbyViewItemClickModel)
	{
		// With no subscribers the field is null, so a broadcast does nothing.
		if ( this.lobbyViewItemClickDelegates != null )
		{
			// Subscribers run in the order they subscribed. If one throws, the rest are skipped.
			this.lobbyViewItemClickDelegates (lobbyViewItemClickModel);				
		}
	}	
}
