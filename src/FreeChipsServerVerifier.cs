/*
 * Verifies a free-chips coupon with the server and shows the claim pop-up once the player is in
 * the Home scene's lobby view. onSendCouponToVerifyToServer keeps the product ID as the offer code
 * and sends the verify event. An eligible success stores the parsed bonus model, tagged with that
 * code, on the shared main model and sets a flag. Update checks that flag each frame, shows the
 * panel when both conditions hold and then clears it. Entering Home with a bonus model still
 * stored sets the flag again.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class FreeChipsServerVerifier : MonoBehaviour
{
    public FreeChipsControllerView freeChipsControllerView;
    private SceneChangeDelegate sceneChangeDelegate;
    private string offerCode = null;
    private bool canRenderThePopUpIfSuccess = false;

    void OnEnable()
    {
        sceneChangeDelegate = new SceneChangeDelegate(onSceneChange);
        PubSub.Subscribe(PubSubSubscriptionsType.SCENE_CHANGE, sceneChangeDelegate);
    }

    void OnDisable()
    {
        PubSub.Unsubscribe(PubSubSubscriptionsType.SCENE_CHANGE, sceneChangeDelegate);
    }


    void Update()
    {
        if (canRenderThePopUpIfSuccess)
        {
            if (SceneManager.GetActiveScene().name == "Home")
            {
                // Outside the lobby view the flag stays set, so the pop-up waits instead of being
                // dropped.
                if (MainUpdates.instance.mainModel.isLobbyView)
                {
                    onEnableFreeChipsPopUP(MainUpdates.instance.mainModel.freeChipsBonusModel);
                    canRenderThePopUpIfSuccess = false;
                }
            }
        }
    }

    public void onSendCouponToVerifyToServer(InAppOfferModel inAppOfferModel)
    {
        if (inAppOfferModel != null && !string.IsNullOrEmpty(inAppOfferModel.productID))
        {
            offerCode = inAppOfferModel.productID;
            new FreeChipsCouponVerifyApi().sendFreeChipsBonusCouponToVerify(BonusChannel.verifyFreeChipsBonus(inAppOfferModel.productID), onCouponVerifcationSuccess, onCouponVerifcationError, onCouponVerifcationTimeout);
        }
    }

    public void onCouponVerifcationSuccess(ChannelResponse response)
    {
        JObject jsonObject = response.data;
        // This cast sits outside the try, so a reply without a boolean success value is not caught
        // here.
        bool isSuceess = (bool)jsonObject["success"];

        if (isSuceess)
        {
            try
            {
                String result = jsonObject["response"].ToString();
                FreeChipsBonusModel freeChipsBonusModel = JsonConvert.DeserializeObject<FreeChipsBonusModel>(result);
                if (freeChipsBonusModel.isEligibleForOffer)
                {
                    freeChipsBonusModel.offerCode = this.offerCode;
                    MainUpdates.instance.mainModel.freeChipsBonusModel = freeChipsBonusModel;
                    this.canRenderThePopUpIfSuccess = true;
                }
            }
            catch (Exception e)
            {
                Debug.Log("Invalid :" + e.Message);
            }
        }
    }

    public void onCouponVerifcationError(ChannelResponse response)
    {
        // Error and timeout cancel any pending pop-up, including one queued by a scene change.
        canRenderThePopUpIfSuccess = false;
    }

    public void onCouponVerifcationTimeout(ChannelResponse response)
    {
        canRenderThePopUpIfSuccess = false;
    }

    private void onSceneChange(string sceneName)
    {
        if (MainUpdates.instance != null && MainUpdates.instance.mainModel != null)
        {
            if (SceneManager.GetActiveScene().name == "Home")
            {
                if (MainUpdates.instance.mainModel.freeChipsBonusModel != null)
                {
                    // The pop-up comes back on every return to Home while a bonus model stays
                    // stored.
                    canRenderThePopUpIfSuccess = true;
                }
            }
        }
    }

    private void onEnableFreeChipsPopUP(FreeChipsBonusModel freeChipsBonusModel)
    {
        this.freeChipsControllerView.onEnableFreeChipsToClaimPanel(freeChipsBonusModel);
    }
}
