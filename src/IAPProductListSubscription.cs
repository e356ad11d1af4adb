/// <summary>
/// Keeps a multicast delegate of product list listeners; Broadcast calls each registered one with
/// the IAPsModel and does nothing when none remain.
/// </summary>
public class IAPProductListSubscription : Subscriber<IAPProductListDelegate, IAPsModel>
{
    private IAPProductListDelegate iapProductListDelegates;

	public void Subscribe(IAPProductListDelegate callback)
    {
        iapProductListDelegates += callback;
	}

	public void Unsubscribe (IAPProductListDelegate callback)
    {
        iapProductListDelegates -= callback;
	}

    public void Broadcast(IAPsModel data)
    {
        if (iapProductListDelegates != null)
        {
            iapProductListDelegates(data);
        }
    }
}
