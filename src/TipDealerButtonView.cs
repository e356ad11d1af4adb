/*
 * Runs the tip-dealer button and its balloon label. Each onTipDealer update rebinds the click to
 * the current sub-room and room type. A click sends the tip, disables the button and schedules
 * Reset after 3 s. When the tip animation finishes, a thank-you replaces the label and Reset moves
 * to 1.5 s later. Reset restores the room-type label and re-enables the button.
 */
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;

public class TipDealerButtonView : MonoBehaviour {
    public DealerGirlTipBalloon dealerGirlTipBalloon;

    private EffectsDelegate effectsDelegate;

    public Button tipDealerButton;

    private bool isRendering = false;

    public string cashGameDefaultName = "TIP VESPER"; 
    public string tournamentGameDefaultName = "TIP VERONICA";

    void OnEnable() {
        TableView.onTipDealer += onStateUpdate;
        effectsDelegate = onEffectsEvent;
        PubSub.Subscribe(PubSubSubscriptionsType.EFFECTS, effectsDelegate);
        SelectedRoomType roomType = TableSelectedRoomUpdates.getRoomType();
        SetDealerGirlWithRoomType(roomType);
    }

    void OnDisable() {
        TableView.onTipDealer -= onStateUpdate;
        PubSub.Unsubscribe(PubSubSubscriptionsType.EFFECTS, effectsDelegate);
    }

    public void onStateUpdate(string subRoomId, SelectedRoomType roomType) {
        // Removing listeners first keeps one click from sending a tip for every past update.
        tipDealerButton.onClick.RemoveAllListeners();
        
        tipDealerButton.onClick.AddListener(() => {
                onTipDealerClicked(subRoomId, roomType);
            }
        );
    }

    private void onTipDealerClicked(string subRoomId, SelectedRoomType roomType) {
        EffectsUpdates.BroadcastButtonClickSound();
        SubRoomChannel.tipDealer(subRoomId, roomType);
        tipDealerButton.interactable = false;
        // If no completion event arrives, the button re-enables after 3 s anyway.
        Invoke("Reset", 3f);
    }

    public void onEffectsEvent(EffectsEvent effectsEvent) {
        EffectsEventType type = effectsEvent.type;
        switch(type) {
            case EffectsEventType.TIP_DEALER_ANIMATION_DONE:
                if(effectsEvent.data != null) {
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
            // Replaces any pending 3 s Reset, so the thank-you stays up for 1.5 s.
            CancelInvoke("Reset");
            dealerGirlTipBalloon.render(aliasName);
            Invoke("Reset", 1.5f);
            isRendering = true;
        }
    }

    public void Reset() {
        SelectedRoomType roomType = TableSelectedRoomUpdates.getRoomType();
        SetDealerGirlWithRoomType(roomType);
        tipDealerButton.interactable = true;
        isRendering = false;
        // When Reset is called directly, this drops any Reset still scheduled.
        CancelInvoke("Reset");
    }

    private void SetDealerGirlWithRoomType(SelectedRoomType roomType) {
        // Any room type other than a cash game gets the tournament label.
        if(roomType == SelectedRoomType.CASH_GAME) {
            dealerGirlTipBalloon.reset(cashGameDefaultName);
        } else {
            dealerGirlTipBalloon.reset(tournamentGameDefaultName);
        }
    }
}
