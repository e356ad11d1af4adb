/*
 * Keeps the multicast delegate of purchase result listeners; Broadcast invokes every registered
 * one with the IAPResult.
 */
using UnityEngine;

public class IAPResultSubscription : Subscriber<IAPResultDelegate, IAPResult>
{
	private IAPResultDelegate iapResultDelegates;

	public void Subscribe(IAPResultDelegate callback)
	{
		iapResultDelegates += callback;
	}

	public void Unsubscribe (IAPResultDelegate callback)
	{
		iapResultDelegates -= callback;
	}

	public void Broadcast(IAPResult data)
	{
		// The delegate is null once every listener has unsubscribed, hence this check.
		if (iapResultDelegates != null) 
		{
			iapResultDelegates (data);
		}
	}
}
