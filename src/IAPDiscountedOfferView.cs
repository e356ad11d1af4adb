/*
 * Listens for IN_APP_OFFER pop-ups and purchase results, and shows the discounted-offer panel for
 * DISCOUNTED_IAP offers once the lobby is on screen. A pop-up only stores the offer; Update
 * handles it when the Home scene is active and isLobbyView is set. The product is rendered at
 * once, or after the IAP manager's initialization event using the ID saved in iapIDToRender. The
 * panel is created on first use under this object, and any IAP result closes it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class IAPDiscountedOfferView : MonoBehaviour
{
    /// <summary>
    /// Null until enableIAPDiscountedPanel creates the panel; it is reused after that.
    /// </summary>
    IAPDiscountedOfferPanelView iAPDiscountedOfferPanelView;
    PopUpDelegate popUpDelegate;
    IAPResultDelegate iapResultDelegate;
    InAppOfferModel lastInAppOfferModel;
    /// <summary>
    /// Kept after lastInAppOfferModel is cleared, because renderOfferIAP may read it later from the
    /// initialization callback.
    /// </summary>
    InAppOfferType lastInAppOfferType;
    string iapIDToRender;

    void OnEnable()
    {

        popUpDelegate = new PopUpDelegate(onPopUpRequest);
        PubSub.Subscribe(PubSubSubscriptionsType.POP_UP, popUpDelegate);

        iapResultDelegate = new IAPResultDelegate(onIAPResult);
        PubSub.Subscribe(PubSubSubscriptionsType.IAP_RESULT, iapResultDelegate);
    }

    void OnDisable()
    {
        PubSub.Unsubscribe(PubSubSubscriptionsType.POP_UP, popUpDelegate);
        PubSub.Unsubscribe(PubSubSubscriptionsType.IAP_RESULT, iapResultDelegate);
    }

    void Update()
    {
        if (lastInAppOfferModel != null)
        {
            if (SceneManager.GetActiveScene().name == "Home" && MainUpdates.instance.mainModel.isLobbyView)
            {
                handle(lastInAppOfferModel);
                // Every offer type is passed on and the pending offer is cleared; only
                // DISCOUNTED_IAP is filtered, in renderOfferIAP.
                lastInAppOfferModel = null;
            }
        }


    }

    void onIAPResult(IAPResult iapResult)
    {
        if (iAPDiscountedOfferPanelView != null)
        {
            // Any IAP result closes the panel, whichever product it was for.
            iAPDiscountedOfferPanelView.disablePanel();
        }
    }

    public void onPopUpRequest(PopUpModel popUpModel)
    {
        if (popUpModel == null)
            return;

        if (popUpModel.popUpType == PopUpType.IN_APP_OFFER)
        {
            lastInAppOfferModel = (InAppOfferModel)popUpModel.data;
        }
    }

    void handle(InAppOfferModel inAppOfferModel)
    {
        if (string.IsNullOrEmpty(inAppOfferModel.productID))
            return;

        lastInAppOfferType = inAppOfferModel.inGameOfferType;

        string iapID = "com.telvaria.google." + inAppOfferModel.productID;

        fetchOfferAndRender(iapID);
    }

    void fetchOfferAndRender(string iapID)
    {
        if (UnityIAPManager.instance.IsInitialized())
        {
            Debug.Log("Unity IAP Manager is Initliazed so rendering offer");

            renderOfferIAP(iapID);
        }
        else
        {
            Debug.Log("Waiting for Unity IAP Manager to get Initliazed");
            // Only the latest ID is kept, so a second offer before initialization replaces the
            // first.
            iapIDToRender = iapID;
            UnityIAPManager.onIAPInitializationComplete -= onIAPInitializationComplete;
            UnityIAPManager.onIAPInitializationComplete += onIAPInitializationComplete;
        }
    }

    public void onIAPInitializationComplete()
    {
        Debug.Log("Unity IAP Manager is Initliaztion Done");
        // Unsubscribes itself, so the saved ID is rendered once.
        UnityIAPManager.onIAPInitializationComplete -= onIAPInitializationComplete;
        renderOfferIAP(iapIDToRender);
    }

    void renderOfferIAP(string iapId){
        try
        {
            IAPModel iapModel = MainUpdates.instance.mainModel.iapsModel.getIAP(iapId);
            // An ID missing from the catalog shows nothing; any exception in this block is caught
            // and ignored.
            if (iapModel == null)
                return;

            // Discounted IAP to appear every time.
            if (lastInAppOfferType == InAppOfferType.DISCOUNTED_IAP)
            {
                enableIAPDiscountedPanel(iapModel);
            }
        }
        catch { }
    }

    public void enableIAPDiscountedPanel(IAPModel iapModel)
    {
        // The click sound also plays when a pop-up opens the panel automatically.
        EffectsUpdates.BroadcastButtonClickSound();

        if (iAPDiscountedOfferPanelView == null)
        {
            // The panel is created only while Home is active, which the pop-up path already checks
            // in Update.
            if (SceneManager.GetActiveScene().name == "Home")
            {
                // Created under this transform and cached in the field, so later offers reuse the
                // same instance.
                iAPDiscountedOfferPanelView = RuntimeObjectGenetor.GenerateAndAssignComponent<IAPDiscountedOfferPanelView>("IAPDiscountedOfferPanelView", this.transform);
            }
        }

        iAPDiscountedOfferPanelView.onEnablePanel(iapModel);
    }
}
