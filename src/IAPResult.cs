/*
 * Outcome of one purchase attempt as published on the IAP_RESULT topic; failures leave
 * transactionID and receipt null and put the error text in message.
 */
using UnityEngine;

public class IAPResult {

	public string message;
	public IAPResultType resultType;
	public IAPModel product;
	public string receipt;
	public string transactionID;


	public IAPResult(IAPModel product, string transactionID, string receipt, string message, IAPResultType resultType) 
	{
		this.transactionID = transactionID;
		this.product = product;
		this.receipt = receipt;
		this.resultType = resultType;
		this.message = message;
	}
}
