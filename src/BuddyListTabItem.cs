/*
 * One tab whose toggle, on any change, recolours its image for the on or off state, plays the
 * click sound and then runs the action given at render.
 */
using UnityEngine.UI;
using UnityEngine;

public class BuddyListTabItem : MonoBehaviour
{
    public Toggle toggleButton;
    public Image tabImage;

    public Color selectedColor;
    public Color unSelectedColor;

    public void renderToggleButton(System.Action action)
    {
        toggleButton.onValueChanged.RemoveAllListeners();
        // The value argument is ignored, so the action also runs when the tab turns off.
        toggleButton.onValueChanged.AddListener((bool value) =>
        {
            onToggleButtonClicked(action);
        });
    }

    private void onToggleButtonClicked(System.Action action)
    {
        tabImage.color = toggleButton.isOn ? selectedColor : unSelectedColor;
        EffectsUpdates.BroadcastButtonClickSound();

        if (action != null)
        {
            action();
        }
    }
}
