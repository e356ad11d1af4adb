/*
 * Fills one purchase offer in the not-enough-funds window with a chip or gold amount, a header, a
 * stack image and a price, and makes its button start a purchase. A click turns off every item's
 * button through the owning window. A server purchase event, received over PubSub while the item
 * is enabled, turns them back on. The subscription is added on enable and removed on disable, so
 * only active items react.
 */
using UnityEngine;
using UnityEngine.UI;

public class NotEnoughAmountToJoinRoomIAPItemView : MonoBehaviour
{
	public Button iapClickButton;
    public Text chipsorGoldCountText;
    public Text headerText;
    public Image stackImage;
    public Sprite chipStackSprite;
    public Sprite goldStackSprite;
    public Text itemPriceText;

	NotEnoughAmountToJoinRoomViewWindow notEnoughAmountToJoinRoomViewWindow;
	IAPServerPurchaseDelegate iapServerPurchaseDelegate;

	private void OnEnable() {
		// The delegate is kept in a field so the same instance can be passed to Unsubscribe in
		// OnDisable.
		iapServerPurchaseDelegate = new IAPServerPurchaseDelegate(onIAPServerPurchase);
		PubSub.Subscribe(PubSubSubscriptionsType.IAP_PURCHASE_SERVER_EVENT, iapServerPurchaseDelegate);
	}

	private void OnDisable() {
		PubSub.Unsubscribe(PubSubSubscriptionsType.IAP_PURCHASE_SERVER_EVENT, iapServerPurchaseDelegate);
	} 

    public void setIAPInfo(IAPModel iapModel, NotEnoughsAmountToJoinRoom.IAPType iapType, NotEnoughAmountToJoinRoomViewWindow notEnoughAmountToJoinRoomViewWindow)
    {
        // The item activates itself here, so setIAPInfo is also what shows it. disableItem hides
        // it again.
        gameObject.SetActive(true);
		this.notEnoughAmountToJoinRoomViewWindow = notEnoughAmountToJoinRoomViewWindow;
        switch (iapType)
        {
            case NotEnoughsAmountToJoinRoom.IAPType.CHIPS_IAP:
                if (iapModel.chips != null)
                {
                    // The chip count is cast to int before comma formatting. A null count sends
                    // null to the renderer instead.
                    RenderTextView(chipsorGoldCountText, "$" + NumberWithComma.Format((int)iapModel.chips));
                }else{
					RenderTextView(chipsorGoldCountText, null);
				}
                RenderTextView(headerText, "GET CHIPS");
                stackImage.sprite = chipStackSprite;
                break;
            case NotEnoughsAmountToJoinRoom.IAPType.GOLDS_IAP:
                if (iapModel.goldCoins != null)
                {
                    RenderTextView(chipsorGoldCountText, iapModel.goldCoins + " Golds");
                }else{
					RenderTextView(chipsorGoldCountText, null);
				}
                RenderTextView(headerText, "GET GOLDS");
                stackImage.sprite = goldStackSprite;
                break;
        }

        
        // On Android and iOS the store's localized currency and price come first, then the raw
        // price labelled USD. On other platforms the raw price goes with the model's own currency
        // field.
        if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            if(iapModel.localizedPrice != null){
                RenderTextView(itemPriceText, iapModel.localizedCurrency + " " + iapModel.localizedPrice);
            }else if(iapModel.price != null){
                RenderTextView(itemPriceText, "USD " + iapModel.price);
            }else{
                RenderTextView(itemPriceText, null);
            }
        }else if(iapModel.price != null){
			RenderTextView(itemPriceText, iapModel.currency + " " + iapModel.price);
		}
		else
        {
            RenderTextView(itemPriceText, null);
        }
        setIAPClickListener(iapModel);
    }

    void setIAPClickListener(IAPModel iapModel)
    {
        iapClickButton.onClick.RemoveAllListeners();
        // The lambda captures this iapModel, so each render binds the click to the product shown
        // at that time.
        iapClickButton.onClick.AddListener(() => onIAPClickListener(iapModel));
    }

    void onIAPClickListener(IAPModel iapModel)
    {
		EffectsUpdates.BroadcastButtonClickSound();
        UnityIAPManager.instance.BuyProduct(iapModel);
		// false turns off the buttons of all items in the window. They stay off until
		// onIAPServerPurchase passes true.
		notEnoughAmountToJoinRoomViewWindow.disableAllIAPItemButtons(false);
    }
	public void setClickButtonInteractble(bool isTrue){
		iapClickButton.interactable = isTrue;
	}

    private void RenderTextView(Text text, string message)
    {
        // A missing label throws NullTextLabelException, which is swallowed so that one absent
        // Text field doesn't stop the rest of the item from rendering.
        try
        {
            TextView.Render(text, message);
        }
        catch (NullTextLabelException)
        {
        }
    }

	public void onIAPServerPurchase(IAPServerPurchaseEvent iapServerPurchaseEvent) {
		// Any server purchase event turns the buttons back on, whichever product it concerns.
		notEnoughAmountToJoinRoomViewWindow.disableAllIAPItemButtons(true);
	}

	public void disableItem(){
		gameObject.SetActive(false);
	}
}
