/*
 * Builds the analytics GameEvent for a completed purchase. The receipt's nested Google payload
 * supplies the receipt text and signature. The item's chips and gold become the virtual currency
 * received, and a price becomes the real currency spent. Which price is reported depends on the
 * platform and on which price fields are set, with zero USD as the last fallback.
 */
using DeltaDNA;
using Newtonsoft.Json;
using System;
using UnityEngine;

public class IAPPurchaseSuccessMAModel {

	public string iapId;
	public GameEvent gameEvent;

	public IAPPurchaseSuccessMAModel(IAPModel iapModel, string transactionID, string receipt)
	{
		iapId = iapModel.uid;
		gameEvent = new GameEvent("transaction");
		gameEvent.AddParam("transactionType", "PURCHASE");

		// The receipt is a JSON wrapper whose Payload is itself a JSON string, hence the two
		// deserializations in sequence; with no receipt, no server, receipt or signature keys are
		// added.
		if (!String.IsNullOrEmpty(receipt))
		{
			IAPReceipt rDataObject = JsonConvert.DeserializeObject<IAPReceipt>(receipt);
			GoogleIAPReceiptPayload gpDataObject = JsonConvert.DeserializeObject<GoogleIAPReceiptPayload>(rDataObject.Payload);
			
			gameEvent.AddParam("transactionServer", "GOOGLE");
			gameEvent.AddParam("transactionReceipt", gpDataObject.receipt);
			gameEvent.AddParam("transactionReceiptSignature", gpDataObject.signature);
		}

		if (!string.IsNullOrEmpty(iapModel.iapName))
		{
			gameEvent.AddParam("transactionName", iapModel.iapName);
		}

		if (!string.IsNullOrEmpty(iapModel.uid))
		{
			gameEvent.AddParam("productID", iapModel.uid);
		}

		// Products received
		Product productReceived = new Product();

		if (iapModel.chips.HasValue)
		{
			// The long is cast to int under C#'s default unchecked arithmetic, so a count above
			// int.MaxValue wraps; the same holds for goldCoins.
			productReceived.AddVirtualCurrency("Chips", "CHIP", (int)iapModel.chips.Value);
		}

        if (iapModel.goldCoins.HasValue)
        {
            productReceived.AddVirtualCurrency("Golds", "GOLD", (int)iapModel.goldCoins.Value);
        }

		// productsReceived is always added, even when it holds no currency.
		gameEvent.AddParam("productsReceived", productReceived);

		// Products spent
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) 
		{
			if(iapModel.localizedPrice.HasValue) 
			{
				// On iPhone and Android, the store-localized price is reported in its own currency
				// code.
				decimal localisedAmount = (decimal)iapModel.localizedPrice.Value;
				int conversionamount = Product<Product>.ConvertCurrency(iapModel.localizedCurrency, localisedAmount);
				gameEvent.AddParam("productsSpent", new Product().SetRealCurrency(iapModel.localizedCurrency, conversionamount));
			} 
			else if (iapModel.price.HasValue)
			{
				// Without a localized price, the server price is used and reported as USD.
				decimal amount = (decimal)iapModel.price.Value;
				int conversionamount = Product<Product>.ConvertCurrency(iapModel.localizedCurrency, amount);
				gameEvent.AddParam("productsSpent", new Product().SetRealCurrency("USD", conversionamount));
			} else 
			{
				// With no price at all, productsSpent is still sent, as zero USD.
				gameEvent.AddParam("productsSpent", new Product().SetRealCurrency("USD", 0));
			}
		}
		else
		{
			// Any other platform ignores localizedPrice and reports only the server price, or
			// zero, as USD.
			if (iapModel.price.HasValue) 
			{
				decimal amount = (decimal)iapModel.price.Value;
				int conversionamount = Product<Product>.ConvertCurrency(iapModel.localizedCurrency, amount);
				gameEvent.AddParam("productsSpent", new Product().SetRealCurrency("USD", conversionamount));
			} else 
			{
				gameEvent.AddParam("productsSpent", new Product().SetRealCurrency("USD", 0));
			}
		}
	}
}
