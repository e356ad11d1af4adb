/*
 * Shows the rooms panel title: LobbyRoomsPanelView passes a fixed heading for each game type, and
 * renderText writes it straight into the TextMeshPro label.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class LobbyRoomsHeaderView : MonoBehaviour
{
    public TMP_Text lobbyRoomHeaderText;


    public void renderText(string headerText)
    {
        lobbyRoomHeaderText.text = headerText;
    }

    private void RenderTextView(Text text, string message)
    {
        try
        {
            TextView.Render(text, message);
        }
        catch (NullTextLabelException) { }
    }
}
