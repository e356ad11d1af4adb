/*
 * Shows the rooms of the game chosen in the lobby. renderRooms treats the click model's data as a
 * game id and looks it up in the tournaments or cash games dictionary of the shared main model. It
 * then sets the heading to the game name plus " - Rooms" and hands that game's room list to
 * roomsView; clicks of any other type are ignored.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamesRoomsView : MonoBehaviour
{
    public Text gameNameText;
    public RoomsView roomsView;

    public void renderRooms(LobbyViewItemClickModel lobbyItemClickModel)
    {
        if (lobbyItemClickModel == null)
        {
            return;
        }
        switch (lobbyItemClickModel.type)
        {
            case LobbyViewItemClickType.TOURNAMENTS:
                // data is cast to string, so a payload of any other type throws
                // InvalidCastException here.
                string tournamentId = (string)lobbyItemClickModel.data;
                // Dictionary indexer: an id that is not present throws KeyNotFoundException, and a
                // null tournaments model throws NullReferenceException; neither is caught here.
                TournamentGameModel tournamentGameModel = MainUpdates.instance.mainModel.gamesModel.tournaments.tournamentGames[tournamentId];
                renderGameNameRoomsText(tournamentGameModel.name);
                roomsView.RenderTournamentGameRooms(tournamentGameModel.tournamentRooms);
                break;

            case LobbyViewItemClickType.CASHGAMES:
                string cashGamesId = (string)lobbyItemClickModel.data;
                CashGameModel cashGameModel = MainUpdates.instance.mainModel.gamesModel.cashGames.cashGames[cashGamesId];
                renderGameNameRoomsText(cashGameModel.name);
				roomsView.RenderCashGameRooms(cashGameModel.cashGamesRooms);
                break;

            default:
                break;
        }
    }

    public void clearRoomView()
    {
        roomsView.clearRoomsView();
    }

    private void renderGameNameRoomsText(string gameName)
    {
        // A null or empty name clears the heading, so " - Rooms" is never shown on its own.
        if (string.IsNullOrEmpty(gameName))
        {
            RenderTextView(gameNameText, null);
        }
        else
        {
            RenderTextView(gameNameText, gameName + " - Rooms");
        }
    }

    private void RenderTextView(Text text, string message)
    {
        // If TextView.Render throws NullTextLabelException, it is swallowed so the caller
        // continues rendering.
        try
        {
            TextView.Render(text, message);
        }
        catch (NullTextLabelException e)
        {
        }
    }
}
