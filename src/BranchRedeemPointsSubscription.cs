/// <summary>
/// Holds redeem-points handlers as one combined delegate. Unsubscribe removes a handler previously
/// added. Broadcast passes the model to each remaining handler in order, and the null check skips
/// the call when every handler has been removed.
/// </summary>
public class BranchRedeemPointsSubscription : Subscriber<BranchRedeemPointsDelegate, BranchRedeemPointsModel>
{
	private BranchRedeemPointsDelegate branchRedeemPointsDelegates;

	public void Subscribe( BranchRedeemPointsDelegate branchRedeemPointsDelegate )
	{
		branchRedeemPointsDelegates += branchRedeemPointsDelegate;
	}

	public void Unsubscribe( BranchRedeemPointsDelegate branchRedeemPointsDelegate )
	{
		branchRedeemPointsDelegates -= branchRedeemPointsDelegate;
	}

	public void Broadcast( BranchRedeemPointsModel branchRedeemPointsModel )
	{
		if( branchRedeemPointsDelegates != null ) {
			branchRedeemPointsDelegates.Invoke( branchRedeemPointsModel );
		}
	}
}
