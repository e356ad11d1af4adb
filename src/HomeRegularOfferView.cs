/*
 * Drives the regular in-app offer in the lobby. It learns the offer either from a product cached
 * on the main model at Awake or from an IN_APP_OFFER pop-up message, then resolves the matching
 * IAPModel. A pop-up only stores the offer; Update applies it once the Home scene is active and
 * the lobby flag is set. Rendering is deferred through enableOfferView, so the panel fill and
 * slide-in run on the next Update. The resolved product lives in iapModelToRender and on the main
 * model, and a purchase clears both.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class HomeRegularOfferView : MonoBehaviour
{
    PopUpDelegate popUpDelegate;
    InAppOfferModel lastInAppOfferModel;
    IAPModel iapModelToRender;

    public Button purchaseOfferButton;
    public HomeRegularOfferPanelView homeRegularOfferPanelView;
    Vector2 startPosition, endPosition;
    Sequence seq;
    public RectTransform bonusItemRectTr;

    /// <summary>
    /// Set by fetchOfferAndRender or the IAP init callback; Update consumes and resets it, so the
    /// entry animation runs once per request.
    /// </summary>
    bool enableOfferView;

    void Awake()
    {
        // With no cached product it asks DeltaDNALobbyEngagement to look for one; otherwise it
        // re-renders the cached product by its uid.
        if (MainUpdates.instance != null && MainUpdates.instance.mainModel != null)
        {
            if (MainUpdates.instance.mainModel.regularOfferModel == null)
                DeltaDNALobbyEngagement.checkForLobbyRegularOffer();
            else
            {
                iapModelToRender = MainUpdates.instance.mainModel.regularOfferModel;
                fetchOfferAndRender(iapModelToRender.uid);
            }
        }
    }

    void OnEnable()
    {
        popUpDelegate = new PopUpDelegate(onPopUpRequest);
        // The same delegate instance is passed to Unsubscribe in OnDisable, so the subscription is
        // removed when the object is disabled.
        PubSub.Subscribe(PubSubSubscriptionsType.POP_UP, popUpDelegate);
    }

    void OnDisable()
    {
        PubSub.Unsubscribe(PubSubSubscriptionsType.POP_UP, popUpDelegate);
    }

    void Update()
    {
        if (lastInAppOfferModel != null)
        {
            // The offer waits here until Home is active and isLobbyView is true, which
            // HomeView.OnEnable sets. Other offer types are dropped here; IAPDiscountedOfferView
            // receives the same pop-ups.
            if (SceneManager.GetActiveScene().name == "Home" && (MainUpdates.instance.mainModel.isLobbyView))
            {
                if (lastInAppOfferModel.inGameOfferType == InAppOfferType.REGULAR_CHIPS_OFFER
                || lastInAppOfferModel.inGameOfferType == InAppOfferType.REGULAR_GOLD_OFFER
                || lastInAppOfferModel.inGameOfferType == InAppOfferType.REGULAR_COMBO_OFFER)
                {
                    handle(lastInAppOfferModel);
                    // Stored so onBestOfferItemEntryAnim can pass the offer and its type to the
                    // panel.
                    MainUpdates.instance.mainModel.regularInAppOfferModel = lastInAppOfferModel;
                }
                // Cleared whether or not the type matched, so each pop-up is handled at most once.
                lastInAppOfferModel = null;
            }
        }

        if (enableOfferView)
        {
            onBestOfferItemEntryAnim();
            enableOfferView = false;
        }
    }

    void onPopUpRequest(PopUpModel popUpModel)
    {
        if (popUpModel == null)
            return;

        if (popUpModel.popUpType == PopUpType.IN_APP_OFFER)
        {
            // The cast expects IN_APP_OFFER pop-ups to carry an InAppOfferModel; any other data
            // type throws InvalidCastException.
            lastInAppOfferModel = (InAppOfferModel)popUpModel.data;
        }
    }

    void handle(InAppOfferModel inAppOfferModel)
    {
        if (string.IsNullOrEmpty(inAppOfferModel.productID))
            return;

        // The store ID is a fixed prefix followed by the offer's productID.
        string iapID = "com.telvaria.google." + inAppOfferModel.productID;

        fetchOfferAndRender(iapID);
    }

    void fetchOfferAndRender(string iapID)
    {
        iapModelToRender = MainUpdates.instance.mainModel.iapsModel.getIAP(iapID);
        // An unknown ID renders nothing and leaves the main model's cached regularOfferModel
        // unchanged.
        if (iapModelToRender == null)
        {
            return;
        }

        if (MainUpdates.instance != null && MainUpdates.instance.mainModel != null)
        {
            MainUpdates.instance.mainModel.regularOfferModel = iapModelToRender;

            Debug.Log("Main model regular offer : " + iapModelToRender);

            // The panel shows on the next Update even before IAP is initialized; only the buy
            // button wiring waits for initialization.
            enableOfferView = true;
        }

        if (UnityIAPManager.instance.IsInitialized())
        {
            Debug.Log("Unity IAP Manager is Initliazed so rendering offer");

            enableOfferView = true;
            setPurchaseButtonListener();
        }
        else
        {
            Debug.Log("Waiting for Unity IAP Manager to get Initliazed");
            // Removing before adding keeps this handler from being added twice when several
            // fetches wait for initialization.
            UnityIAPManager.onIAPInitializationComplete -= onIAPInitializationComplete;
            UnityIAPManager.onIAPInitializationComplete += onIAPInitializationComplete;
        }
    }


    public void onIAPInitializationComplete()
    {
        Debug.Log("Unity IAP Manager is Initliaztion Done in Regular Offer");
        // Unsubscribes itself, so it reacts to a single initialization event.
        UnityIAPManager.onIAPInitializationComplete -= onIAPInitializationComplete;

        enableOfferView = true;
        setPurchaseButtonListener();
    }

    void setPurchaseButtonListener()
    {
        if (iapModelToRender == null)
            return;

        // Buy Button
        purchaseOfferButton.onClick.RemoveAllListeners();
        // All listeners are removed first, so repeated calls leave exactly one click handler.
        purchaseOfferButton.onClick.AddListener(() =>
        {
            onPurchaseChipsClicked();
        });
    }

    void onPurchaseChipsClicked()
    {
        if (iapModelToRender == null)
            return;

        UnityIAPManager.instance.BuyProduct(iapModelToRender);

        disableOfferView();
        // Clearing regularOfferModel makes a later Awake ask for a new offer instead of
        // re-rendering the purchased one.
        MainUpdates.instance.mainModel.regularOfferModel = null;
        MainUpdates.instance.mainModel.regularInAppOfferModel = null;
    }

    void onBestOfferItemEntryAnim()
    {
        startPosition = new Vector2(280, -194);
        endPosition = new Vector2(0, -194);
        // The panel reads the offer from the main model, because lastInAppOfferModel was already
        // cleared in Update.
        homeRegularOfferPanelView.onEnableOfferView(MainUpdates.instance.mainModel.regularInAppOfferModel, iapModelToRender);
        // Height is forced to zero, then the rect slides its anchored position to (0, -194) over
        // 0.5 s with an in-out sine ease.
        bonusItemRectTr.sizeDelta = new Vector2(bonusItemRectTr.rect.width, 0);
        bonusItemRectTr.DOAnchorPos(endPosition, 0.5f).SetEase(Ease.InOutSine);
    }

    public void disableOfferView()
    {
        if (homeRegularOfferPanelView != null)
        {
            homeRegularOfferPanelView.onDisable();
        }
    }
}
