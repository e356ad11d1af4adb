/*
 * Holds the server's IAP catalogue in regular, gold and offer lists and answers lookups over them.
 * The sort and filter helpers read one list each. getIAP searches all three lists.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

[System.Serializable]
public class IAPsModel {

    public IAPsModel()
    {

    }

    public List<IAPModel> getSortedRegularIAPs()
    {
        // Items without chips are dropped; for example, chips of 500, null and 2000 give 2000 then
        // 500. A null regularIAPs list throws.
        return regularIAPs.FindAll(iap => iap.chips.HasValue).OrderByDescending(iap => iap.chips.Value).ToList();
    }

    public List<IAPModel> getSortedGoldIAPs()
    {
        return regularGoldsIAPs.FindAll(iap => iap.goldCoins.HasValue).OrderByDescending(iap => iap.goldCoins.Value).ToList();
    }

    public List<IAPModel> getIAPsWithChipsGreaterThanValue(long value)
    {
		// Returns at most the three smallest packs with at least value chips, in ascending order;
		// for example, chips of 100, 500, 1000, 5000 and 10000 with a value of 600 give 1000, 5000
		// and 10000.
		return regularIAPs.FindAll(iap => iap.chips.HasValue).OrderBy(iap => iap.chips.Value).Where(iap => iap.chips.Value >= value).Take (3).ToList ();
    }

    public List<IAPModel> getIAPsWithGoldsGreaterThanValue(long value)
    {
		// Works like the chips version, but over regularGoldsIAPs and goldCoins.
		return regularGoldsIAPs.FindAll(iap => iap.goldCoins.HasValue).OrderBy(iap => iap.goldCoins.Value).Where(iap => iap.goldCoins.Value >= value).Take (3).ToList ();
    }

	public IAPModel getCurrentSelectedOffer()
	{
        // Returns the first offer with isselected set, or null when none is set; a null offers
        // list throws.
        return regularOffersIAPs.Find(iap => iap.isselected == true);
	}

    public IAPModel getIAP(string iapId)
    {
        // The search order is regular, then gold, then offers, and the first uid match wins, so a
        // uid repeated across lists resolves to the earliest list.
        IAPModel regularIAP = getIAPFromList(regularIAPs, iapId);
        if (regularIAP != null)
            return regularIAP;

        IAPModel regularGoldIAP = getIAPFromList(regularGoldsIAPs, iapId);
        if (regularGoldIAP != null)
            return regularGoldIAP;

        IAPModel regularOfferIAP = getIAPFromList(regularOffersIAPs, iapId);
        if (regularOfferIAP != null)
            return regularOfferIAP;

        return null;
    }

    private IAPModel getIAPFromList(List<IAPModel> iapModels, string iapId)
    {
        // A null list counts as empty here, unlike in the sort helpers above.
        if (iapModels == null)
            return null;

        foreach (IAPModel model in iapModels)
        {
            if (model.uid == iapId)
                return model;
        }

        return null;
    }

    [JsonProperty("regular")]
	public List<IAPModel> regularIAPs;

	[JsonProperty("regular_offers")]
	public List<IAPModel> regularOffersIAPs;

	[JsonProperty("regular_golds")]
	public List<IAPModel> regularGoldsIAPs;

	[JsonProperty("time_stamp")]
	public string timeStamp;
}
