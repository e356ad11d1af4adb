/*
 * Opens the gifts panel for a chair when a GIFTS pop-up request arrives. On first use it gets the
 * panel from RuntimeObjectGenetor and then reuses it. renderGiftsView must run first to store the
 * room id and type that each request passes on. Table game-state events hide the panel's canvas
 * group while the current chair has actions and show it again otherwise. A gameplay timeout closes
 * the panel on the next Update.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class GiftsView : MonoBehaviour
{	
	private GiftsPanelView giftsPanelView;
	private PopUpDelegate popUpDelegate;

	private string subRoomId;
	
	private SelectedRoomType roomType;

	private bool isGameplayTimeOut;
	
	
	private void OnEnable()
	{
		popUpDelegate = onPopUpRequest;

		PubSub.Subscribe (PubSubSubscriptionsType.POP_UP, popUpDelegate);

		TableView.onCurrentPlayerGameState += onCurrentPlayerGameStateUpdate;

		TableView.onGameplayTimedout += onGameplayTimedout;
	}
	
	private void OnDisable()
	{
		PubSub.Unsubscribe (PubSubSubscriptionsType.POP_UP, popUpDelegate);

		TableView.onCurrentPlayerGameState -= onCurrentPlayerGameStateUpdate;

		TableView.onGameplayTimedout -= onGameplayTimedout;
	}

	public void renderGiftsView(string subRoomId, SelectedRoomType roomType)
	{	
		this.subRoomId = subRoomId;
		
		this.roomType = roomType;
	}
	
	public void onPopUpRequest(PopUpModel popUpModel)
	{
		if (popUpModel.popUpType == PopUpType.GIFTS)
		{
			// The pop-up data is unboxed to int as the chair index; data of any other type throws
			// InvalidCastException.
			enableGiftsPanel(subRoomId, (int)popUpModel.data, roomType);
		}
	}
	
	public void enableGiftsPanel(string subRoomId, int chairIndex, SelectedRoomType roomType)
	{	
		EffectsUpdates.BroadcastButtonClickSound();
		
		if (giftsPanelView == null) 
		{
			giftsPanelView = RuntimeObjectGenetor.GenerateAndAssignComponent<GiftsPanelView>("GiftsPanelView", this.transform);
		}
		
		giftsPanelView.onShowGiftsPanel (subRoomId, chairIndex, roomType);
	}

	private void onCurrentPlayerGameStateUpdate(SubRoomState state, ChairsRenderingData chairsRenderingData)
	{
		// Nothing changes unless the player has a chair and the panel has been created.
		if(state.myChairIndex != null && giftsPanelView != null)
		{
			if (state.currentChair.possibleActions != null && state.currentChair.possibleActions.Count > 0 && giftsPanelView.gameObject.activeInHierarchy)
			{
				giftsPanelView.onSetCanvasGroup(false);
			}
			else if(state.currentChair.possibleActions == null && giftsPanelView.gameObject.activeInHierarchy && (giftsPanelView.canvasGroup.alpha == 0f))
			{
				giftsPanelView.onSetCanvasGroup(true);
			}
			else if (state.currentChair.possibleActions != null && (state.currentChair.possibleActions.Count == 0) && giftsPanelView.gameObject.activeInHierarchy && (giftsPanelView.canvasGroup.alpha == 0f))
			{
				giftsPanelView.onSetCanvasGroup(true);
			}
		}
	}

	private void onGameplayTimedout()
	{
		isGameplayTimeOut = true;
	}

	private void Update()
	{
		if(isGameplayTimeOut)
		{
			if(giftsPanelView != null && giftsPanelView.gameObject.activeInHierarchy)
			{
				// The canvas group is restored before hiding, so the panel is visible and tappable
				// the next time it opens.
				giftsPanelView.onSetCanvasGroup(true);
				
				giftsPanelView.onHideGitsPanel();
			}
			
			isGameplayTimeOut = false;
		}
	}
}
