/*
 * Broadcasts one sound event for the chair's last action. Only the chair that just acted
 * (hasActed) plays; any action other than raise, bet, call, check and all_in, fold among them,
 * plays nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using GameUpdates;

public class ChairPlayerSFXController : MonoBehaviour
{
    public void renderSFX(ChairRenderingData chairRenderingData)
    {
        // hasActed keeps re-renders of other chairs' messages from replaying this chair's sound.
        if (chairRenderingData.hasActed)
        {
            if (chairRenderingData.lastAction == "raise")
            {
                GameplayEffectsUpdates.BroadcastPlayerRaise();
            }
            else if (chairRenderingData.lastAction == "bet")
            {
                GameplayEffectsUpdates.BroadcastPlayerBet();
            }
            else if (chairRenderingData.lastAction == "call")
            {
                GameplayEffectsUpdates.BroadcastPlayerCall();
            }
            else if (chairRenderingData.lastAction == "check")
            {
                GameplayEffectsUpdates.BroadcastPlayerCheck();
            }
            else if (chairRenderingData.lastAction == "all_in")
            {
                GameplayEffectsUpdates.BroadcastPlayerAllIn();
            }
        }
    }
}
