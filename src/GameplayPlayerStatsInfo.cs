/*
 * Drives a two-tab stats view for cash games and tournaments. Rendering resets to the cash tab,
 * rebinds both toggles and fills both GameplayProfileStatsInfo panels from the same profile.
 * Switching tabs only restyles the toggle labels and markers, and shows one panel by setting its
 * canvas group alpha to 1 and the other's to 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameplayPlayerStatsInfo : MonoBehaviour
{
    public Toggle cashGameToggle;
    public Text cashGameToggleText;
    public GameObject cashGameSelectedMarking;
    public Toggle tournamentToggle;
    public Text tournamentToggleText;
    public GameObject tournamentSelectedMarking;

    public Font selectedToggleFont;
    public Font unSelecteToggleFont;

    public GameplayProfileStatsInfo cashGamesStatsInfo;
    public GameplayProfileStatsInfo tournamentStatsInfo;


    /// <summary>
    /// Render Method to render player info and listeners
    /// </summary>
    /// <param name="profile">Profile.</param>
    public void renderPlayerStatsInfo(GameplayProfile profile)
    {
        // Init runs before the panels are filled, so the cash tab is the one selected after a
        // render whatever tab was open before.
        Init();
        addToggleListeners();
        cashGamesStatsInfo.renderCahsGamesStatsInfo(profile);
        tournamentStatsInfo.renderTournamentStatsInfo(profile);

    }

    /// <summary>
    /// Inits the profile.
    /// </summary>
    public void Init()
    {
        cashGameToggle.isOn = true;
        tournamentToggle.isOn = false;
        setTabWithToggleSelection();
    }

    private void addToggleListeners()
    {
        cashGameToggle.onValueChanged.RemoveAllListeners();
        cashGameToggle.onValueChanged.AddListener((value) =>
        {
            onToggleClicked();
        });
        tournamentToggle.onValueChanged.RemoveAllListeners();
        tournamentToggle.onValueChanged.AddListener((value) =>
        {
            onToggleClicked();
        });
    }

    private void onToggleClicked()
    {
        setTabWithToggleSelection();
    }

    private void setTabWithToggleSelection()
    {
        cashGameToggleText.font = cashGameToggle.isOn ? selectedToggleFont : unSelecteToggleFont;
        cashGameToggleText.fontSize = cashGameToggle.isOn ? 35 : 28;
        cashGameSelectedMarking.SetActive(cashGameToggle.isOn);
        // Convert.ToSingle maps true to 1 and false to 0, so the unselected panel is fully
        // transparent. Alpha alone does not stop that panel from taking input.
        cashGamesStatsInfo.canvasGroup.alpha = System.Convert.ToSingle(cashGameToggle.isOn);
        tournamentToggleText.font = tournamentToggle.isOn ? selectedToggleFont : unSelecteToggleFont;
        tournamentToggleText.fontSize = tournamentToggle.isOn ? 35 : 28;
        tournamentSelectedMarking.SetActive(tournamentToggle.isOn);
        tournamentStatsInfo.canvasGroup.alpha = System.Convert.ToSingle(tournamentToggle.isOn);
    }

}
