using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Persistent singleton over Unity IAP. It sets up the store with the IAP catalogue of the main
/// model, buys products through IAPStoreListner, and sends every completed purchase's receipt to
/// the server, whose answer is broadcast through IAPUpdates.
/// The purchase views of a scene wait for an initialization done after they were enabled, so the
/// store is set up again on every scene load, as well as for every new catalogue.
/// </summary>
public class UnityIAPManager : MonoBehaviour
{
    public static UnityIAPManager instance;

    public static IAPInitializationComplete onIAPInitializationComplete;
    public static IAPInitializationFailed onIAPInitializationFailed;

    /// <summary>
    /// The app's licence key from the Google Play console, for the store configuration.
    /// </summary>
    public string googlePublicKey = "";

    IAPStoreListner iapStoreListner;
    IAPsModel initializedIAPsModel;
    IAPsModel iapsModelToInitialize;

    IAPProductListDelegate iapProductListDelegate;
    IAPResultDelegate iapResultDelegate;
    SceneChangeDelegate sceneChangeDelegate;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);
    }

    void OnEnable()
    {
        iapProductListDelegate = new IAPProductListDelegate(onIAPProductList);
        PubSub.Subscribe(PubSubSubscriptionsType.IAP_PRODUCT_LIST, iapProductListDelegate);
        iapResultDelegate = new IAPResultDelegate(onIAPResult);
        PubSub.Subscribe(PubSubSubscriptionsType.IAP_RESULT, iapResultDelegate);
        sceneChangeDelegate = new SceneChangeDelegate(onSceneChange);
        PubSub.Subscribe(PubSubSubscriptionsType.SCENE_CHANGE, sceneChangeDelegate);
    }

    void OnDisable()
    {
        PubSub.Unsubscribe(PubSubSubscriptionsType.IAP_PRODUCT_LIST, iapProductListDelegate);
        PubSub.Unsubscribe(PubSubSubscriptionsType.IAP_RESULT, iapResultDelegate);
        PubSub.Unsubscribe(PubSubSubscriptionsType.SCENE_CHANGE, sceneChangeDelegate);
    }

    /// <summary>
    /// Starts with the catalogue saved by the last run, if there is one.
    /// </summary>
    void Start()
    {
        if (MainUpdates.instance != null && MainUpdates.instance.mainModel != null)
        {
            iapsModelToInitialize = MainUpdates.instance.mainModel.iapsModel;
        }
    }

    /// <summary>
    /// The catalogue arrives with server events, off the main thread; the store is set up here.
    /// </summary>
    void Update()
    {
        if (iapsModelToInitialize != null)
        {
            IAPsModel iapsModel = iapsModelToInitialize;
            iapsModelToInitialize = null;
            initialize(iapsModel);
        }
    }

    /// <summary>
    /// The whole main model is broadcast after every server update, so only a catalogue other than
    /// the one set up starts a new initialization.
    /// </summary>
    void onIAPProductList(IAPsModel iapsModel)
    {
        if (iapsModel != null && iapsModel != initializedIAPsModel)
        {
            iapsModelToInitialize = iapsModel;
        }
    }

    void onSceneChange(string sceneName)
    {
        if (MainUpdates.instance != null && MainUpdates.instance.mainModel != null)
        {
            iapsModelToInitialize = MainUpdates.instance.mainModel.iapsModel;
        }
    }

    void initialize(IAPsModel iapsModel)
    {
        initializedIAPsModel = iapsModel;

        IAPProductsBuilder iapProductsBuilder = new IAPProductsBuilder(googlePublicKey);
        iapProductsBuilder.build(allIAPs(iapsModel));

        if (iapStoreListner == null)
        {
            iapStoreListner = new IAPStoreListner();
        }
        IAPStoreListner.onInitializationDone = onInitializationDone;
        IAPStoreListner.onInitializationFailed = onInitializationFailed;

        UnityPurchasing.Initialize(iapStoreListner, iapProductsBuilder.builder());
    }

    /// <summary>
    /// Fills each pack's localized price from the store before telling the views; a store that
    /// gives no price (0) leaves the server's price to show.
    /// </summary>
    void onInitializationDone(ProductCollection products)
    {
        Debug.Log("Unity IAP Initialized");
        foreach (IAPModel iapModel in allIAPs(initializedIAPsModel))
        {
            Product product = products.WithID(iapModel.uid);
            if (product != null && product.metadata != null && product.metadata.localizedPrice > 0)
            {
                iapModel.localizedPrice = (float)product.metadata.localizedPrice;
                iapModel.localizedCurrency = product.metadata.isoCurrencyCode;
            }
        }

        if (onIAPInitializationComplete != null)
        {
            onIAPInitializationComplete();
        }
    }

    void onInitializationFailed()
    {
        Debug.LogError("Unity IAP Initialization Failed");
        if (onIAPInitializationFailed != null)
        {
            onIAPInitializationFailed();
        }
    }

    public bool IsInitialized()
    {
        return iapStoreListner != null && iapStoreListner.IsInitialized();
    }

    /// <summary>
    /// Without a connection or a ready store the purchase fails at once; otherwise the store asks
    /// the player. The outcome comes as an IAP result.
    /// </summary>
    public void BuyProduct(IAPModel product)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            IAPResultBroadcaster.BroadcastPurchaseFailed(product, IAPResultConstants.NoInternet, IAPResultType.IAP_No_Internet);
            return;
        }

        if (!IsInitialized())
        {
            IAPResultBroadcaster.BroadcastPurchaseFailed(product, IAPResultConstants.PurchaseFailed, IAPResultType.IAP_Not_Initialized);
            return;
        }

        iapStoreListner.PurchaseProduct(product);
    }

    /// <summary>
    /// A paid purchase goes to the server with its receipt; nothing else reaches the server. A
    /// null result comes from a video watch and is not a purchase.
    /// </summary>
    void onIAPResult(IAPResult result)
    {
        if (result == null)
            return;

        if (result.resultType == IAPResultType.IAP_Purchase_Success)
        {
            sendPurchaseToServer(result);
            try
            {
                IAPMAEvents.BroadcastIAPPurchaseSuccessMAEvent(result.product, result.transactionID, result.receipt);
            }
            catch (Exception e)
            {
                Debug.LogError("Receipt not readable for analytics: " + e.Message);
            }
        }
        else
        {
            Debug.Log("IAP Purchase Failed: " + result.message);
            IAPMAEvents.BroadcastIAPPurchaseFailureMAEvent(result.product, result.message);
            IAPUpdates.BroadcastPurchaseFailureSnackbarMessage();
        }
    }

    void sendPurchaseToServer(IAPResult result)
    {
        IAPModel product = result.product;
        ClientChannelEvent purchaseEvent = IAPChannel.purchasedIAP(product.uid, result.receipt);
        new IAPPurhcaseApi().sendPurchase(purchaseEvent,
            (response) => onServerPurchaseReply(product, response),
            onServerPurchaseError,
            onServerPurchaseTimeout);
    }

    /// <summary>
    /// The server credits the chips and golds of a valid receipt; the new balance comes in its
    /// chips update.
    /// </summary>
    void onServerPurchaseReply(IAPModel product, ChannelResponse response)
    {
        if ((bool)response.data["success"])
        {
            long? priceInUSD = product.currency == "USD" ? (long?)product.price : null;
            IAPMAEvents.BroadcastIAPPurchaseSuccessVerified(new IAPPurchaseSucessEvent(product.uid, priceInUSD));
            IAPUpdates.BroadcastPurchaseSuccessSnackbarMessage();
            IAPUpdates.BroadcastServerPurchaseSuccess();
        }
        else
        {
            Debug.LogError("IAP Purchase refused by server: " + response.data);
            IAPMAEvents.BroadcastIAPPurchaseFailureVerified();
            IAPUpdates.BroadcastPurchaseFailureSnackbarMessage();
            IAPUpdates.BroadcastServerPurchaseFailure();
        }
    }

    void onServerPurchaseError(ChannelResponse response)
    {
        Debug.LogError("IAP Purchase Error: " + response.data);
        IAPUpdates.BroadcastPurchaseFailureSnackbarMessage();
        IAPUpdates.BroadcastServerPurchaseFailure();
    }

    void onServerPurchaseTimeout(ChannelResponse response)
    {
        Debug.Log("IAP Purchase Timeout");
        IAPUpdates.BroadcastPurchaseFailureSnackbarMessage();
        IAPUpdates.BroadcastServerPurchaseFailure();
    }

    /// <summary>
    /// Chips packs, golds packs and offers, in that order; a missing list is skipped.
    /// </summary>
    static List<IAPModel> allIAPs(IAPsModel iapsModel)
    {
        List<IAPModel> iaps = new List<IAPModel>();
        if (iapsModel == null)
            return iaps;
        if (iapsModel.regularIAPs != null)
            iaps.AddRange(iapsModel.regularIAPs);
        if (iapsModel.regularGoldsIAPs != null)
            iaps.AddRange(iapsModel.regularGoldsIAPs);
        if (iapsModel.regularOffersIAPs != null)
            iaps.AddRange(iapsModel.regularOffersIAPs);
        return iaps;
    }

    public delegate void IAPInitializationComplete();
    public delegate void IAPInitializationFailed();
}
