/*
 * Starts one SendGift flyer per list entry with the chosen gift, then gives flyer i the anchored
 * position of chair view i + 1 as its target.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;


public class SendToAllGiftView : MonoBehaviour 
{
	public ChairsView chairsView;

	public List<SendGift> sendGiftList = new List<SendGift>();

	private void Awake()
	{
	}

	private void OnDisable()
	{
	}

	public void renderSelectedGiftsList(GiftModel gift)
	{
		foreach (SendGift sendGift in sendGiftList)
		{
			sendGift.renderSelectedGift(gift);
		}

		SetGiftToBeSendToChair ();
	}

	private void SetGiftToBeSendToChair()
	{
		for (int i = 0; i < sendGiftList.Count; i++)
		{
			// Targets are set before each flyer's one-second delay ends; chairViewList must hold
			// one more entry than this list.
			sendGiftList[i].endposition = this.chairsView.chairViewList[i + 1].GetComponent<RectTransform> ().anchoredPosition;
		}
	}
}
