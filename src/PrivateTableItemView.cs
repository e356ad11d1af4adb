using UnityEngine;
using UnityEngine.UI;
/*
 * <summary
 * This view share the methods and functions which the item of Private Rooms needs.
 * This contais methods to Render the each value of the item, delete the item, and function to create a table.
 * </summary>
*/
public class PrivateTableItemView : MonoBehaviour
{
    public Text tableNameText;
    public Text buyInText;
    public Text maxPlayerCountText;
    public Text tableSpeedText;
    public Button selectTableButton;
    public Button deleteTableButton;
    public DeletePrivateTableView deletePrivateTableView;


    // Use this for initialization
    void Start()
    {
        // Fills the fixed placeholder texts and connects the buttons when the item first starts.
        renderTableItem();
    }
    
    public void renderTableItem()
    {
        RenderTextView(tableNameText, "TABLE NAME");
        RenderTextView(buyInText, "BUYIN $10K/20K");
        RenderTextView(maxPlayerCountText, "6 PLAYERS");
        RenderTextView(tableSpeedText, "NORMAL");
        addSelectTableButtonListener();
        addDeleteTableButtonListener();
    }

    // lISTENER ON BUTTON TO SELECT TABLE TO PLAY
    private void addSelectTableButtonListener()
    {
        // Removing existing listeners first lets renderTableItem run more than once without a
        // click firing twice.
        selectTableButton.onClick.RemoveAllListeners();
        selectTableButton.onClick.AddListener(() =>
        {
            onSelectTableButtonClicked();
        });
    }

    private void onSelectTableButtonClicked()
    {

    }

    // LISTENER ON BUTTON TO DELETE SELECTED TABLE
    private void addDeleteTableButtonListener()
    {
        deleteTableButton.onClick.RemoveAllListeners();
        deleteTableButton.onClick.AddListener(() =>
        {
            onDeleteTableButtonClicked();
        });
    }

    private void onDeleteTableButtonClicked()
    {
        // Opens the delete dialog; the item itself is not removed here.
        deletePrivateTableView.renderView();
    }

    private void RenderTextView(Text text, string message)
    {
        try
        {
            // A missing label is skipped without an error, so the other texts and the button
            // listeners are still set up.
            TextView.Render(text, message);
        }
        catch (NullTextLabelException)
        {
        }
    }

}
