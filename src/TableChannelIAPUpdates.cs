/*
 * Responds to server-side purchase results for the table, either resuming the sub-room join or
 * sending the player back to a buy-chips screen.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class TableChannelIAPUpdates
{
    private TableUpdates tableUpdates;

    public TableChannelIAPUpdates(TableUpdates tableUpdates){
        this.tableUpdates = tableUpdates;
    }

    public void onIAPServerPurchase(IAPServerPurchaseEvent iapServerPurchaseEvent)
    {
        switch (iapServerPurchaseEvent.type)
        {

            // isInPurchase is cleared before joinOpenedSubRoom, so the join sees the purchase as
            // finished.
            case IAPServerPurchaseEventType.SUCCESS:
                tableUpdates.isInPurchase = false;
                tableUpdates.joinOpenedSubRoom();
                break;

            case IAPServerPurchaseEventType.FAILURE:

                // The fortune wheel is checked before the slot machine, so if both report enabled,
                // only the wheel shows buy chips. In these two branches isInPurchase stays true.
                if (FortuneWheelView.instance.isEnabled())
                {
                    Debug.Log("Fortune Wheel IAP");
                    FortuneWheelView.instance.showBuyChips();
                }
                else if (SlotMachineView.instance.isEnabled())
                {
                    Debug.Log("Slot Machine IAP");
                    SlotMachineView.instance.showBuyChips();

                }
                else
                {
                    Debug.Log("Normal IAP");
                    tableUpdates.isInPurchase = false;
                    tableUpdates.onNotEnoughChips();
                }

              break;
            // Any other purchase event type is ignored.
            default:
                break;
         }
    }
}
