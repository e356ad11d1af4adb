using UnityEngine;

/// <summary>
/// Leaderboard toggle switch.
/// </summary>
public class LeaderboardToggleSwitch : MonoBehaviour {

    /// <summary>
    /// The regional toggle item.
    /// </summary>
    public LeaderboardToggleItem regionalToggleItem;

    /// <summary>
    /// The world wide toggle item.
    /// </summary>
    public LeaderboardToggleItem worldWideToggleItem;

    /// <summary>
    /// Ons the render toggle switches.
    /// </summary>
    /// <param name="action">Action.</param>
    public void onRenderToggleSwitches (System.Action action)
	{
		// Both items share one action; only the item that turns on invokes it.
		regionalToggleItem.onRenderToggleItem (action);
		worldWideToggleItem.onRenderToggleItem (action);
    }
}
