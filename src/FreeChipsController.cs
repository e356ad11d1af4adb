/*
 * Keeps one persistent instance that listens for pop-up requests and passes free-chip cross-sell
 * offers to the server verifier. The pop-up handler only records the latest in-app offer. Update
 * sends it on the next frame and clears it, so when several offers arrive before a frame, only the
 * last is checked.
 */
using UnityEngine;

public class FreeChipsController : MonoBehaviour
{
    public static FreeChipsController instance;
    public FreeChipsServerVerifier freeChipsServerVerifier;
    private PopUpDelegate popUpDelegate;

    private InAppOfferModel lastInAppOfferModel;

    void Awake()
    {
        if (instance == null)
        {
            DontDestroyOnLoad(gameObject);
            instance = this;
        }
        else if (instance != this)
        {
            // Later copies destroy themselves, so only the first survives scene loads.
            Destroy(gameObject);
        }

    }

    void OnEnable()
    {
        popUpDelegate = new PopUpDelegate(onPopUpRequest);
        PubSub.Subscribe(PubSubSubscriptionsType.POP_UP, popUpDelegate);
    }

    void OnDisable()
    {
        PubSub.Unsubscribe(PubSubSubscriptionsType.POP_UP, popUpDelegate);
    }

    void Update()
    {
        if (lastInAppOfferModel != null )
        {
            if (lastInAppOfferModel.inGameOfferType == InAppOfferType.free_chip_xsell)
            {
                freeChipsServerVerifier.onSendCouponToVerifyToServer(lastInAppOfferModel);
            }

            lastInAppOfferModel = null;
        }
    }

    private void onPopUpRequest(PopUpModel popUpModel)
    {
        if (popUpModel == null)
        {
            return;
        }

        if (popUpModel.popUpType == PopUpType.IN_APP_OFFER)
        {
            lastInAppOfferModel = (InAppOfferModel)popUpModel.data;
        }
    }
}
