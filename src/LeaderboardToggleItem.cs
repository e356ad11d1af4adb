using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Leaderboard toggle item.
/// </summary>
public class LeaderboardToggleItem : MonoBehaviour {

    /// <summary>
    /// The toggle button.
    /// </summary>
    public Toggle toggleButton;

    /// <summary>
    /// The deselected image object.
    /// </summary>
    public GameObject deselectedImageObj;

    /// <summary>
    /// The glow object.
    /// </summary>
    public GameObject glowObject;

    /// <summary>
    /// The toggle text.
    /// </summary>
    public Text toggleText;

    /// <summary>
    /// The selected toggle font.
    /// </summary>
    public Font selectedToggleFont;

    /// <summary>
    /// The deselected toggle font.
    /// </summary>
    public Font deselectedToggleFont;

    /// <summary>
    /// The deselected toggle color.
    /// </summary>
    public Color deselectedToggleColor;

    /// <summary>
    /// The toggle text outline.
    /// </summary>
    public Outline toggleTextOutline;

    /// <summary>
    /// The toggle text shadow.
    /// </summary>
    public Shadow toggleTextShadow;

    /// <summary>
    /// Ons the render toggle item.
    /// </summary>
    /// <param name="action">Action.</param>
    public void onRenderToggleItem (Action action)
	{
		onSetToggle ();
		onAddToggleListener (action);
    }

	/// <summary>
	/// Ons the add toggle listener.
	/// </summary>
	/// <param name="action">Action.</param>
	void onAddToggleListener (Action action)
	{
		toggleButton.onValueChanged.RemoveAllListeners ();
		// The bool is ignored; onToggleButtonClicked reads isOn itself. Clearing first prevents
		// duplicate listeners.
		toggleButton.onValueChanged.AddListener ((bool value) => onToggleButtonClicked (action));
    }

	/// <summary>
	/// Ons the toggle button clicked.
	/// </summary>
	/// <param name="action">Action.</param>
	void onToggleButtonClicked (Action action)
	{
		// A toggle group change fires for the toggle turning off as well; only the one turning on
		// runs the action, but both refresh their visuals.
		if (toggleButton.isOn && action != null) {
			action ();
		}
		onSetToggle ();
    }

	/// <summary>
	/// Ons the set toggle.
	/// </summary>
	void onSetToggle ()
	{
		// Outline is used for deselected text and shadow for selected text, so exactly one of them
		// is enabled.
		deselectedImageObj.SetActive (!toggleButton.isOn);
		glowObject.SetActive (toggleButton.isOn);

		toggleText.font = toggleButton.isOn ? selectedToggleFont : deselectedToggleFont;
		toggleText.color = toggleButton.isOn ? Color.white : deselectedToggleColor;

		toggleTextOutline.enabled = !toggleButton.isOn;
		toggleTextShadow.enabled = toggleButton.isOn;
    }
}
