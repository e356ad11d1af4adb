/*
 * Shows the daily bonus panel when the view starts: Start deactivates it, then OpenDailyBonusPanel
 * reactivates it at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class DailyBonusView : MonoBehaviour
{

    public Transform dailyBonusPanel;

    private void Start()
    {
        dailyBonusPanel.gameObject.SetActive(false);
        OpenDailyBonusPanel();

    }

    private void Update()
    {

    }

    private void OpenDailyBonusPanel()
    {
        dailyBonusPanel.gameObject.SetActive(true);
    }
}
