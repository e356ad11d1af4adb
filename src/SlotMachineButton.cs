/*
 * On click, broadcasts a button sound and a request to show the slot machine.
 */
using UnityEngine;

public class SlotMachineButton : MonoBehaviour {

    public void onSlotMachineButtonClicked()
    {
        EffectsUpdates.BroadcastButtonClickSound();
        PopUpUpdates.BroadcastShowSlotMachine();
    }

}
