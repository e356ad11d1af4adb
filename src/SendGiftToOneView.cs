/*
 * Displays a chosen gift's sprite in one image, enabling the image so it becomes visible; the
 * Awake and OnDisable hooks are empty.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

using Object = UnityEngine.Object;


public class SendGiftToOneView : MonoBehaviour 
{
	public Image selectedGiftItem;
	
	public Sprite sprite;

	private void Awake()
	{
	}

	private void OnDisable()
	{
	}
	
	public void showRenderSelectedGift(GiftModel gift)
	{
		selectedGiftItem.enabled = true;

		selectedGiftItem.sprite = gift.giftSprite;
	}
}
