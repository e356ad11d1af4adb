/*
 * Lets the player rename a table by swapping a label for an input field. Rendering clears and
 * re-adds listeners, resets the label to a placeholder and hides the input. Clicking the label or
 * the edit icon hides the label, copies its text into the input and focuses it; while typing, text
 * under two characters turns red, otherwise yellow; ending the edit copies the text back to the
 * label and into updatedPrivateTableName, which CreatePrivateTableView reads when sending its
 * request.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class EditPrivateRoomName : MonoBehaviour
{
    // UI References
    [Header("UI References")]
    public TMP_Text tableNameText;
    public TMP_InputField editTableNameInputField;
    public Button editTableNameTextButton;
    public Button editIconButton;

    [HideInInspector]
    public string updatedPrivateTableName;

    public void onRenderEditPrivateRoomName()
    {
        onSetEditButtonListener();
        onSetInputFieldListener();
        onResetEditTableName();
    }

    private void onSetEditButtonListener()
    {
        editTableNameTextButton.onClick.RemoveAllListeners();
        editTableNameTextButton.onClick.AddListener(onEditClicked);
        editIconButton.onClick.RemoveAllListeners();
        editIconButton.onClick.AddListener(onEditClicked);
    }

    private void onEditClicked()
    {
        tableNameText.gameObject.SetActive(false);
        // If no name was entered yet, the input starts with the placeholder text.
        editTableNameInputField.text = tableNameText.text;
        editTableNameInputField.gameObject.SetActive(true);

        editTableNameInputField.ActivateInputField();
    }

    private void onSetInputFieldListener()
    {
        editTableNameInputField.onValueChanged.RemoveAllListeners();
        editTableNameInputField.onValueChanged.AddListener((string value) =>
        {
            onCheckTableNameRestrictions();
        });

        editTableNameInputField.onEndEdit.RemoveAllListeners();
        editTableNameInputField.onEndEdit.AddListener((string value) =>
        {
            onUpdateTableName();
        });
    }

    private void onCheckTableNameRestrictions()
    {
        if(editTableNameInputField.text.Length < 2)
        {
            editTableNameInputField.textComponent.color = Color.red;
        }
        else
        {
            editTableNameInputField.textComponent.color = Color.yellow;
        }
    }

    private void onUpdateTableName()
    {
        editTableNameInputField.gameObject.SetActive(false);
        tableNameText.text =  editTableNameInputField.text;
        updatedPrivateTableName = tableNameText.text;
        tableNameText.gameObject.SetActive(true);
    }

    /// <summary>
    /// Only the label is reset, so updatedPrivateTableName keeps the last entered name across
    /// renders and stays null until the first edit ends.
    /// </summary>
    private void onResetEditTableName()
    {
        tableNameText.text = "Edit Table Name";
        tableNameText.gameObject.SetActive(true);
        editTableNameInputField.gameObject.SetActive(false);
    }
}
