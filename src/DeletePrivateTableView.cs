/*
 * Shows a yes/no confirmation panel. Each render clears the buttons' runtime listeners before
 * adding its own, so reopening does not stack handlers; choosing no deactivates the panel's game
 * object.
 */
using UnityEngine;
using UnityEngine.UI;

public class DeletePrivateTableView : MonoBehaviour
{
    // UI REFERENCES
    [Header("UI References")]
    public Button yesButton;
    public Button noButton;

    public void renderView()
    {
        this.gameObject.SetActive(true);
        addButtonListeners();
    }    

    private void addButtonListeners()
    {
        yesButton.onClick.RemoveAllListeners();
        yesButton.onClick.AddListener(() =>
        {
            onYesClicked();
        });
        noButton.onClick.RemoveAllListeners();
        noButton.onClick.AddListener(() =>
        {
            onNoClicked();
        });
    }

    private void onYesClicked()
    {
    }

    private void onNoClicked()
    {
        onDisable();
    }

    /// <summary>
    /// Reached only through onNoClicked; its lowercase name is not Unity's OnDisable message.
    /// </summary>
    private void onDisable()
    {
        this.gameObject.SetActive(false);
    }
}
