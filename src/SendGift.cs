/*
 * Animates one gift flying to a chair. renderSelectedGift shows the sprite and, one second later,
 * tweens this object to endposition over 0.5 seconds. The sprite then pops into the placeholder
 * with an elastic scale-up, and the flyer returns to its origin, hidden.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;


public class SendGift : MonoBehaviour
{
	public Image giftImage;
	
	/// <summary>
	/// The tween reads this value only after the one-second delay, so it can be set just after
	/// renderSelectedGift is called.
	/// </summary>
	public Vector2 endposition;

	public Transform giftPlaceHolder; 


	private Transform parentObject;

	public void renderSelectedGift(GiftModel gift)
	{	
		parentObject = transform.parent;
		
		giftImage.enabled = true;
		
		giftImage.sprite = gift.giftSprite;
		
		Invoke("SendGiftToChairAnimation", 1);
	}
	
	public void SendGiftToChairAnimation()
	{
		RectTransform rectTransform = GetComponent<RectTransform>();
		rectTransform.DOAnchorPos(endposition, 0.5F).SetEase(Ease.Linear).OnComplete(onSendGiftAnimationCompelete);
	}

	private void onSendGiftAnimationCompelete()
	{	
		giftPlaceHolder.GetComponent<CanvasGroup>().alpha = 1f;
		
		giftPlaceHolder.GetComponent<Image>().sprite = giftImage.sprite;
		
		giftPlaceHolder.localScale = Vector3.zero;
		
		giftPlaceHolder.transform.DOScale(Vector3.one, 0.5F).SetEase(Ease.OutElastic);
		
		// The flyer goes back to its start spot for the next send.
		resetGift();
		
		this.giftImage.enabled = false;
	}

	private void resetGift()
	{
		this.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;	

		transform.localScale = Vector3.one;

		this.giftImage.enabled = false;
	}
}
