/*
 * Listens on the EFFECTS channel while enabled. When a tip-dealer animation finishes, it shows a
 * thank-you in the balloon and restores the default label after 1.5 s. The isRendering flag drops
 * further completion events until Reset runs.
 */
using UnityEngine;

public class DealerGirlTipReply : MonoBehaviour {
    public DealerGirlTipBalloon dealerGirlTipBalloon;

    /// <summary>
    /// Kept in a field so the same delegate instance is passed to Unsubscribe.
    /// </summary>
    private EffectsDelegate effectsDelegate;

    private bool isRendering = false;

    void OnEnable() {
        effectsDelegate = onEffectsEvent;
        PubSub.Subscribe(PubSubSubscriptionsType.EFFECTS, effectsDelegate);
    }

    void OnDisable() {
        PubSub.Unsubscribe(PubSubSubscriptionsType.EFFECTS, effectsDelegate);
    }

    public void onEffectsEvent(EffectsEvent effectsEvent) {
        EffectsEventType type = effectsEvent.type;
        switch(type) {
            case EffectsEventType.TIP_DEALER_ANIMATION_DONE:
                if(effectsEvent.data != null) {
                    // When present, data carries the tipper's alias as a string.
                    onTipDealerDone((string)effectsEvent.data);
                } else {
                    onTipDealerDone(null);
                }

                break;
            default: 
                break;
        }
    }

    private void onTipDealerDone(string aliasName) {
        if(!isRendering) {
            dealerGirlTipBalloon.render(aliasName);
            isRendering = true;
            // Invoke by method name. Reset clears isRendering, which reopens the gate above.
            Invoke("Reset", 1.5f);
        }
    }

    public void Reset() {
        dealerGirlTipBalloon.reset("TIP VERONICA");
        isRendering = false;
    }
}
