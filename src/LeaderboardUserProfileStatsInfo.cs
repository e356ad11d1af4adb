/*
 * Switches a profile's stats area between cash-game and tournament panels using two toggles,
 * showing a panel by setting its CanvasGroup alpha to 1 and hiding it at 0. renderPlayerStatsInfo
 * fills both panels from one GameplayProfile, rewires the toggle listeners, then calls Init to
 * show the cash panel. The toggles' own CanvasGroups act as tab backgrounds: the active tab gets
 * alpha 1 and the other 0.5.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class LeaderboardUserProfileStatsInfo : MonoBehaviour
{
    public Toggle cashGameToggle;
    public Toggle tournamentToggle;

    public LeaderboardProfileStatsInfo cashGamesStatsInfo;
    public LeaderboardProfileStatsInfo tournamentStatsInfo;

    Sequence seq;

    CanvasGroup cashGameCanvasGroup
    {
        get
        {
            return cashGameToggle.GetComponent<CanvasGroup>();
        }
    }

    CanvasGroup tournamentCanvasGroup
    {
        get
        {
            return tournamentToggle.GetComponent<CanvasGroup>();
        }
    }

    public void renderPlayerStatsInfo(GameplayProfile profile)
    {
        cashGamesStatsInfo.renderCahsGamesStatsInfo(profile);
        tournamentStatsInfo.renderTournamentStatsInfo(profile);
        addToggleListeners();
        Init();
    }

    // DEFAULT SHOW
    public void Init()
    {
        // Listeners are attached before Init runs, so if this changes isOn it can fire
        // onToggleClicked; the alpha lines below run afterwards and set the final state.
        cashGameToggle.isOn = false;
        cashGamesStatsInfo.canvasGroup.alpha = 1;
        tournamentStatsInfo.canvasGroup.alpha = 0;
        // CHANGE TAB BG
        setTabColor(1, 0.5f);
    }

    void addToggleListeners()
    {
        // Clearing first keeps repeated renderPlayerStatsInfo calls from stacking duplicate
        // handlers on the same toggle.
        cashGameToggle.onValueChanged.RemoveAllListeners();
        cashGameToggle.onValueChanged.AddListener((bool value) => { onToggleClicked(); });

        tournamentToggle.onValueChanged.RemoveAllListeners();
        tournamentToggle.onValueChanged.AddListener((bool value) => { onToggleClicked(); });
    }

    /// <summary>
    /// Reads both toggles rather than the event value. Cash wins if both are on, and nothing
    /// changes if neither is on.
    /// </summary>
    private void onToggleClicked() {
        if (cashGameToggle.isOn)
        {
            // CHANGE TAB BG
            setTabColor(1, 0.5f);
			onAnimateStatsTabs(tournamentStatsInfo.canvasGroup, cashGamesStatsInfo.canvasGroup);
        }
        else if (tournamentToggle.isOn)
        {
            // CHANGE TAB BG
            setTabColor(0.5f, 1);
			onAnimateStatsTabs(cashGamesStatsInfo.canvasGroup, tournamentStatsInfo.canvasGroup);
        }
    }

    /// <summary>
    /// value1 goes to the cash tab and value2 to the tournament tab.
    /// </summary>
    void setTabColor(float value1, float value2) {
        cashGameCanvasGroup.alpha = value1;
        tournamentCanvasGroup.alpha = value2;
    }

	/// <summary>
	/// The switch is instant: item1 is hidden and item2 shown.
	/// </summary>
	void onAnimateStatsTabs(CanvasGroup item1, CanvasGroup item2) {
		item1.alpha = 0;
		item2.alpha = 1;
    }
}
