/*
 * Binds the chair's profile button to request that user's gameplay profile, with a click sound.
 */
using GameUpdates;
using UnityEngine;
using UnityEngine.UI;

public class ChairProfileButtonView : MonoBehaviour
{
    public Button chairProfileButton;


    public void render(string userId) {
        // Cleared on every render, so handlers don't stack and a null userId leaves a button that
        // does nothing.
        chairProfileButton.onClick.RemoveAllListeners();
        if (userId != null) {
            chairProfileButton.onClick.AddListener(() => {
                onchairProfileButtonClicked(userId);
            });
        }
    }

    public void onchairProfileButtonClicked(string userId){
        EffectsUpdates.BroadcastButtonClickSound();
        Debug.Log("Chair Profile Button Clicked for user: " + userId);
        var profileRequestData = UserProfileChannel.getGameplayProfile(userId);
        new GameplayProfileApi().sendGameplayProfileEvent(profileRequestData, null, null , null);

    }
}
