/// <summary>
/// Keeps deep-link listeners in one multicast delegate. Subscribe adds a handler and Unsubscribe
/// removes one. Broadcast calls every handler still attached, in the order added, and does nothing
/// when none remain.
/// </summary>
public class BranchDeepLinkSubscription : Subscriber<BranchDeepLinkDelegate, BranchDeepLinkModel>
{
	private BranchDeepLinkDelegate branchDeepLinkDelegates;

	public void Subscribe( BranchDeepLinkDelegate branchDeepLinkDelegate )
	{
		branchDeepLinkDelegates += branchDeepLinkDelegate;
	}

	public void Unsubscribe( BranchDeepLinkDelegate branchDeepLinkDelegate )
	{
		branchDeepLinkDelegates -= branchDeepLinkDelegate;
	}

	public void Broadcast( BranchDeepLinkModel branchDeepLinkModel )
	{
		if( branchDeepLinkDelegates != null ) {
			branchDeepLinkDelegates.Invoke( branchDeepLinkModel );
		}
	}
}
