/*
 * Mirrors TableView's game-state message into a label. A non-null message shows the panel with the
 * text upper-cased, and null hides the panel and renders null into the label. The handler is
 * attached in Start and detached in OnDestroy, so it stays subscribed while the object is
 * inactive.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameStateMessageView : MonoBehaviour
{
    public GameObject gameStateMessagePanel;
    public Text gameStateMessageView;

    #region - Unity Base Methods
    private void Start()
    {
        TableView.onGameStateMessage += onGameStateMessageUpdate;
    }

    private void OnDestroy()
    {
        TableView.onGameStateMessage -= onGameStateMessageUpdate;
    }
    #endregion

    #region - Event Subscription and Various Update Methods
    public void onGameStateMessageUpdate(string message)
    {
        if (message != null)
        {
            gameStateMessagePanel.SetActive(true);
            RenderGameStateMessage(gameStateMessageView, message.ToUpper());
        }
        else
        {
            gameStateMessagePanel.SetActive(false);
            RenderGameStateMessage(gameStateMessageView, null);
        }
    }
    #endregion

    #region - Additional Methods

    public void RenderGameStateMessage(Text gameStateMessageView, string message)
    {
        try
        {
            TextView.Render(text: gameStateMessageView, message: message);
        }
        catch (NullTextLabelException) { }
    }
    #endregion
}
