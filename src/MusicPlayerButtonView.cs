/*
 * Each render hides the button but still rebinds its click to play the click sound and broadcast
 * the music player pop-up.
 */
using UnityEngine;

public class MusicPlayerButtonView : MonoBehaviour
{
    public UnityEngine.UI.Button musicPlayerButton;

    public void renderView()
    {
        musicPlayerButton.onClick.RemoveAllListeners();
        gameObject.SetActive(false);
		musicPlayerButton.onClick.AddListener(() =>
        {
			OnMusicPlayerClicked();
        });
    }

    void OnMusicPlayerClicked()
    {
        EffectsUpdates.BroadcastButtonClickSound();
        PopUpUpdates.BroadcastShowGameplayMusicPlayerView();
    }
}
