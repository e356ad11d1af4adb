/// <summary>
/// Holds marketing automation event handlers as a single multicast delegate. Subscribe and
/// Unsubscribe add or remove a handler. Broadcast passes each event to every attached handler in
/// order, and does nothing while none is attached.
/// </summary>
public class MarketingAutomationSubscription : Subscriber<MarketingAutomationDelegate, MarketingAutomationEvent>
{
	private MarketingAutomationDelegate marketingAutomationDelegates;

	public void Subscribe( MarketingAutomationDelegate marketingAutomationDelegate )
	{
		marketingAutomationDelegates += marketingAutomationDelegate;
	}

	public void Unsubscribe( MarketingAutomationDelegate marketingAutomationDelegate )
	{
		marketingAutomationDelegates -= marketingAutomationDelegate;
	}

	public void Broadcast( MarketingAutomationEvent marketingAutomationEvent )
	{
		if( marketingAutomationDelegates != null ) {
			marketingAutomationDelegates.Invoke( marketingAutomationEvent );
		}
	}
}
