/*
 * Pairs a purchased item's uid with its price in USD, which may be null.
 */
using UnityEngine;

public class IAPPurchaseSucessEvent
{

    public long? priceInUSD;
    public string uid;

	public IAPPurchaseSucessEvent(string uid, long? priceInUSD)
	{
        this.uid = uid;
        this.priceInUSD = priceInUSD;
	}
}
