using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Confirm dialog for leaving the table; the header and question follow the current room type each
/// time it is shown.
/// </summary>
public class ExitToLobbyPanelView : MonoBehaviour
{
    public TMP_Text headerText;
    public Text contentText;
    public Button yesButton;
    public Button cancelButton;

    /// <summary>
    /// show exit to lobby panel view
    /// </summary>
    public void onShowExitToLobbyPanel()
    {
        // Activated before the text is set so the labels are live when rendered.
        gameObject.SetActive(true);
        SelectedRoomType roomType = TableSelectedRoomUpdates.getRoomType();
        SetHeaderTextWithRoomType(roomType);
        // Listeners are rebuilt on every show, so repeated shows never stack duplicate handlers.
        setActionButtonsListener();
    }

    /// <summary>
    /// hide exit to lobby panel view
    /// </summary>
    public void onHideExitToLobbyPanel()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// based on the room type update the content text
    /// </summary>
    /// <param name="roomType"></param>
    private void SetHeaderTextWithRoomType(SelectedRoomType roomType)
    {
        // Any room type other than CASH_GAME, not just tournaments, gets the tournament wording.
        if(roomType == SelectedRoomType.CASH_GAME)
        {
            headerText.text = "LEAVE GAME!";
            RenderTextView(contentText, "Are you sure \n You wanna leave?");
        }
        else
        {
            headerText.text = "LEAVING TOURNAMENT!";
            RenderTextView(contentText, "Are you sure\nYou want to leave?");
        }
    }
    
    /// <summary>
    /// sets yes and no button listeners
    /// </summary>
    private void setActionButtonsListener()
    {
        // RemoveAllListeners also drops listeners wired in the Inspector, so all click behaviour
        // must come from here.
        yesButton.onClick.RemoveAllListeners();
        yesButton.onClick.AddListener(() =>
        {
            onYesClicked();
        });

        cancelButton.onClick.RemoveAllListeners();
        cancelButton.onClick.AddListener(() =>
        {
            onCancelClicked();
        });
    }

    /// <summary>
    /// if yes button clicked send exit to room request
    /// </summary>
    private void onYesClicked()
    {
        EffectsUpdates.BroadcastButtonClickSound();
        // The panel stays open after Yes; closing it is left to whatever exitToLobby triggers.
        TableUpdates.instance.exitToLobby();
    }

    /// <summary>
    /// if cancel button clicked hide the panel 
    /// </summary>
    private void onCancelClicked()
    {
        EffectsUpdates.BroadcastButtonClickSound();
        onHideExitToLobbyPanel();
    }

    /// <summary>
    /// try rendering text view
    /// </summary>
    private void RenderTextView(Text text, string message)
    {
        // A missing label is tolerated so one unassigned field does not abort the rest of the
        // panel.
        try
        {
            TextView.Render(text: text, message: message);
        }
        catch (NullTextLabelException) { }
    }
}
