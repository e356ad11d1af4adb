/*
 * Shows a panel of gifts that a player can send to one chair or to the whole table.
 * onShowGiftsPanel renders the main model's cached gifts, or shows a loader and requests them when
 * none have been fetched. The GIFTS subscription made in OnEnable renders gifts when they are
 * published. Rendering moves pooled GiftItemView objects into the content transform, one per
 * frame, and hiding returns them to the pool container. The send buttons are rebound on every show
 * with the current room, chair and room type, and a send first checks the selected gift's chip
 * cost against the player's chips.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class GiftsPanelView : MonoBehaviour
{	
	public Transform giftContentTransform; // parent to all the gifts gameobject after getting from server for a particular category	

	public Transform poolContainer;

	/// <summary>
	/// Gift i is shown in giftItemPool[i], so the pool needs at least as many items as there are
	/// gifts; any gifts past the end are logged as errors.
	/// </summary>
	public List<GiftItemView> giftItemPool;

	public Button sendButton;

	public Button sendToAllButton;

	public Button closeButton;

	public Button panelButton;

	public CanvasGroup canvasGroup;

	public GameObject loadingCanvasView;

	public Text errorText;

	/// <summary>
	/// Read by onSendClicked but never assigned in this class.
	/// </summary>
	[HideInInspector]
	public GiftItemView selectedGiftItem;


	private GiftsDelegate giftsDelegate;


	private void OnEnable()
	{	
		loadingCanvasView.SetActive(false);

		// The delegate is kept in a field so that OnDisable unsubscribes the same instance that
		// was subscribed.
		giftsDelegate = renderGiftsPanel;

		PubSub.Subscribe(PubSubSubscriptionsType.GIFTS, giftsDelegate);
	}
	
	private void OnDisable()
	{	
		loadingCanvasView.SetActive(false);

		PubSub.Unsubscribe(PubSubSubscriptionsType.GIFTS, giftsDelegate);
	}

	public void onShowGiftsPanel(string subRoomId, int chairIndex, SelectedRoomType roomType)
	{
		this.gameObject.SetActive(true);

		if(MainUpdates.instance.mainModel.hasFetchedGifts)
		{	
			loadingCanvasView.SetActive(false);
			
			GiftsModel giftsModule = MainUpdates.instance.mainModel.giftsModel;

			this.renderGiftsPanel(giftsModule);
		}
		else
		{	
			loadingCanvasView.SetActive(true);

			UserUpdatesChannel.getGifts();
		}

		addCloseButtonListeners();

		addSendButtonListeners(subRoomId, chairIndex, roomType);

		RenderTextView (this.errorText, null);

	}

	private void renderGiftsPanel(GiftsModel giftsList)
	{	
		loadingCanvasView.SetActive(false);

		this.OnGiftsUpdate(giftsList);
	}

	public void onSetCanvasGroup(bool isState)
	{
		// Convert.ToSingle maps true to 1 and false to 0, so the panel is fully shown or hidden;
		// blocksRaycasts follows, so a hidden panel takes no taps.
		this.canvasGroup.alpha = Convert.ToSingle(isState);

		this.canvasGroup.blocksRaycasts = isState;
	}

	private void makePoolParent()
	{
		for(int itemIndex = 0; itemIndex < giftItemPool.Count; itemIndex++)
		{
			var poolItem = giftItemPool[itemIndex].gameObject;
			
			// Position and scale are reset before reparenting with worldPositionStays false, so
			// each item keeps these local values at the pool container's origin.
			poolItem.transform.localPosition = Vector3.zero;
			poolItem.transform.localScale = new Vector3 (1f, 1f, 1f);
			poolItem.transform.SetParent(poolContainer, false);
		}
	}

	#region Gifts
	
	/*
	* Method to Render the Gifts available in the current Category.
	*/
	private void OnGiftsUpdate(GiftsModel giftsModel)
	{
		if(giftsModel == null || giftsModel.gifts == null || giftsModel.gifts == null)
		{
			return;		
		}
		
		StartCoroutine(renderGifts(giftsModel.gifts));
	}

	private IEnumerator renderGifts(List<GiftModel> gifts)
	{	
		var count = gifts.Count;
		
		for(int i = 0; i < count; i++)
		{
			var gift = gifts[i];
			
			updateOrGenerateGiftItemViewAtIndex(gift, i);
			
			// Yields one frame per gift; for example, 12 gifts take 12 frames to appear.
			yield return null;
		}
	}

	private void updateOrGenerateGiftItemViewAtIndex ( GiftModel gift, int index)
	{	
		// A gift with no image URL is skipped, but its index still counts, so that pool slot stays
		// where it was.
		if (gift == null || string.IsNullOrEmpty (gift.giftURL))
		{
			return;	
		}

		try
		{	
			// An index past the pool's end throws ArgumentOutOfRangeException; the catch logs it
			// and the coroutine goes on to the next gift.
			var giftItemPrefab = giftItemPool[index];
			
			giftItemPrefab.transform.SetParent(giftContentTransform, false);
			
			giftItemPrefab.transform.localScale = new Vector3 (1f, 1f, 1f);
			
			giftItemPrefab.renderGiftItemView(gift, this);
		}
		catch(Exception exception)
		{
			Debug.LogError("Error in Gifts Panels Display: " + exception);
		}
	}

	#endregion

	#region Button Methods

	private void addCloseButtonListeners()
	{
		panelButton.onClick.RemoveAllListeners();
		panelButton.onClick.AddListener(onHideGitsPanel);

		closeButton.onClick.RemoveAllListeners();
		closeButton.onClick.AddListener(onHideGitsPanel);
	}

	private void addSendButtonListeners(string subRoomId, int chairIndex, SelectedRoomType roomType)
	{
		sendButton.onClick.RemoveAllListeners();
		sendButton.onClick.AddListener(() => 
		{
			onSendClicked(subRoomId, chairIndex, roomType);
		});

		sendToAllButton.onClick.RemoveAllListeners();
		// The send-to-all button uses the same send path with a null chair index.
		sendToAllButton.onClick.AddListener(() => onSendClicked(subRoomId, null, roomType));
	}

	private void onSendClicked(string subRoomId, int? chairIndex, SelectedRoomType roomType)
	{
		EffectsUpdates.BroadcastButtonClickSound();
		
		hideErrorText();

		// Sending needs a visible icon sprite on the selected item; otherwise the unavailable
		// message shows for 3 seconds.
		if(this.selectedGiftItem.giftIcon.enabled && this.selectedGiftItem.giftIcon.sprite != null)
		{
			UserProfile userProfile = MainUpdates.instance.mainModel.userProfile;
			if ((userProfile.chips.HasValue) && (selectedGiftItem.gift.chipsToDeduct.HasValue))
			{
				long? giftDeductionValue = selectedGiftItem.gift.chipsToDeduct.HasValue ? (long?)selectedGiftItem.gift.chipsToDeduct.Value : null;
			
				// With 500 chips, a gift costing 500 is sent and the panel closes; a gift costing
				// 501 shows the not-enough-chips message for 2 seconds. If either value is
				// missing, nothing happens.
				if(giftDeductionValue.HasValue && userProfile.chips.Value >= giftDeductionValue.Value)
				{
					SubRoomChannel.sendGiftToOne(subRoomId, chairIndex, selectedGiftItem.gift.giftID, selectedGiftItem.gift.giftURL, roomType);
					
					onHideGitsPanel();
				}
				else
				{
					RenderTextView (this.errorText, "You don't have enough chips to send this gift!!!");
					
					this.Invoke ("hideErrorText", 2f);
				}
			}
		}
		else
		{	
			RenderTextView (this.errorText, "Can't Send this gift at the time being!!!");
			
			this.Invoke ("hideErrorText", 3f);
		}
	}

	#endregion

	public void onHideGitsPanel()
	{	
		// Detaching every child and then reparenting the pool leaves the content area empty for
		// the next show.
		this.giftContentTransform.DetachChildren();
		
		// Make Pool Parent
		makePoolParent();
	
		this.CancelInvoke("hideErrorText");
		
		this.gameObject.SetActive(false);
	}

	private void hideErrorText()
	{
		RenderTextView (this.errorText, null);

		this.CancelInvoke ("hideErrorText");
	}

	#region Some Helper

	private void RenderTextView (Text textLabel, string text)
	{
		try
		{
			// A missing label raises NullTextLabelException, which is ignored so that showing a
			// message cannot interrupt a send or a close.
			TextView.Render (textLabel, text);
		}
		catch (NullTextLabelException) {}
	}

	#endregion
}
