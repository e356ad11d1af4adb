/*
 * Passes tournament and cash room rendering and slider resets through to LobbyRoomsSelectorView,
 * and fills the gold and chip balance labels from a user profile.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class LobbyRoomsDetailView : MonoBehaviour
{
    public Text virtualChipsCount;
    public Text virtualGoldCount;

    public LobbyRoomsSelectorView lobbyRoomsSelectorView;

    public void renderTournamentView(TournamentGameModel tournamentGameModel)
    {
        lobbyRoomsSelectorView.renderTournamentView(tournamentGameModel);

    }

    public void renderCashRoomsView(CashGameModel cashGameModel)
    {
        lobbyRoomsSelectorView.renderCashGameView(cashGameModel);
    }

    public void resetLobbyRoomSelectorSlider()
    {
        lobbyRoomsSelectorView.resetLobbyRoomSelectorSlider();
    }


    /// <summary>
    /// Each balance is drawn only when the profile has a value for it, so a null count leaves that
    /// label with its previous text. Chips get a dollar sign and suffix formatting; golds are shown
    /// as the plain number.
    /// </summary>
    public void renderUserProfileChipsAndGolds(UserProfile profile)
    {
        if (profile.golds != null)
        {
            RenderTextView(virtualGoldCount, profile.golds.Value.ToString());
        }

        if (profile.chips != null)
        {
            RenderTextView(virtualChipsCount, "$" + NumberWithSuffix.Format(profile.chips.Value));
        }
    }
    
    /// <summary>
    /// A NullTextLabelException from TextView.Render is swallowed here, so a failing gold label
    /// does not stop the chip label from rendering.
    /// </summary>
    private void RenderTextView(Text text, string message)
    {
        try
        {
            TextView.Render(text, message);
        }
        catch (NullTextLabelException) { }
    }


}
