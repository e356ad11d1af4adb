/*
 * Shows the create-table button and forwards its clicks to an action the caller supplies.
 * renderView activates the object, moves it to the last sibling slot so Unity UI draws it above
 * its siblings, then replaces earlier runtime click listeners so only the latest action runs; a
 * null action makes clicks do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class CreatePrivateTableButtonView : MonoBehaviour
{
    // UI REFERENCES
    [Header("UI References")]
    public Button createTableButton;

    public void renderView(System.Action action)
    {
        this.gameObject.SetActive(true);
        onSetSiblingAsLast();
        addButtonListener(action);
    }

    public void onDisable()
    {
        this.gameObject.SetActive(false);
    }

    public void onSetSiblingAsLast()
    {
        this.transform.SetAsLastSibling();
    }

    private void addButtonListener(System.Action action)
    {
        createTableButton.onClick.RemoveAllListeners();
        createTableButton.onClick.AddListener(() =>
        {
            onCreateTableClicked(action);
        });
    }

    private void onCreateTableClicked(System.Action action)
    {
        if (action != null)
        {
            action();
        }
    }
}
