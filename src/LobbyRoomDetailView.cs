/*
 * Forwards a selected tournament room or cash game room to the info view, and ignores null rooms
 * so the info view only ever receives a model.
 */
using UnityEngine.UI;
using UnityEngine;

public class LobbyRoomDetailView : MonoBehaviour
{
    public LobbySelectedRoomInfoView lobbySelectedRoomInfoView;

    public void renderTournamentRoomView(TournamentRoomModel tournamentRoomModel)
    {
        if(tournamentRoomModel == null)
        {
            return;
        }
        lobbySelectedRoomInfoView.renderTournamentView(tournamentRoomModel);
    }

    public void renderCashGameRoomView(CashGameRoomModel cashGameRoomModel)
    {
        if(cashGameRoomModel == null)
        {
            return;
        }
        lobbySelectedRoomInfoView.renderCashGameView(cashGameRoomModel);
    }
}
