using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One chips marker along Raise's slider. It sits at a fixed slider position (sliderValue, 0 to 1),
/// shows the chips that position is worth between min and max, and moves the slider there when
/// clicked. Raise reads chipsValue to pick the rounding step between markers, so the markers are
/// ordered along the slider (a quarter, a half and three quarters).
/// </summary>
public class AllInSliderValue : MonoBehaviour
{
    // Manually updated attributes
    public float sliderValue;
    public Text chipsValueText;
    public Button allInSliderValueButton;

    /// <summary>
    /// Chips at this marker for the last rendered range; 0 until rendered.
    /// </summary>
    public long chipsValue { get; private set; }

    /// <summary>
    /// Without both min and max there is no range to mark, so the marker is hidden.
    /// </summary>
    public void render(long? min, long? max, Action<float> onClick)
    {
        if (min == null || max == null)
        {
            disable();
            return;
        }
        // Same linear position Raise uses, e.g. min 100, max 1100, sliderValue 0.25 gives 350.
        chipsValue = (long)(min.Value + (sliderValue * (max.Value - min.Value)));
        RenderTextView(chipsValueText, "$" + NumberWithAlphabet.Format(chipsValue));
        allInSliderValueButton.onClick.RemoveAllListeners();
        allInSliderValueButton.onClick.AddListener(delegate ()
        {
            onClick(sliderValue);
        });
        this.gameObject.SetActive(true);
    }

    public void disable()
    {
        this.gameObject.SetActive(false);
    }

    private void RenderTextView(Text textLabel, string text)
    {
        try
        {
            TextView.Render(textLabel, text);
        }
        catch (NullTextLabelException)
        {
            // Do nothing if textLabels are not defined
        }
    }
}
