/*
 * Each render shows the options button and rebinds its click to play the click sound and broadcast
 * the gameplay settings pop-up.
 */
using UnityEngine;

public class OptionButtonView : MonoBehaviour
{
    public UnityEngine.UI.Button optionMenuButton;

    public void renderView(string subRoomId,int? myChairIndex)
    {
        optionMenuButton.onClick.RemoveAllListeners();
        gameObject.SetActive(true);
        optionMenuButton.onClick.AddListener(() =>
        {
            OnOptionClicked();
        });
    }

    void OnOptionClicked()
    {
        EffectsUpdates.BroadcastButtonClickSound();
        PopUpUpdates.BroadcastShowGameplaySettingsView();
    }
}
