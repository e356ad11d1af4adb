/*
 * Opens the rooms panel for one lobby choice. It hides the regular offer, uses the string key in
 * the click data to look up the tournament or cash model, sets the header, hands the model to the
 * detail view and sets up the private-room button for that type. The panel is then activated and
 * the back button wired. Going back hides the panel, marks the main model as in lobby view and
 * broadcasts ROOMSBACKCLICKED on the lobby-item channel.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;

public class LobbyRoomsPanelView : MonoBehaviour
{
    public LobbyRoomsHeaderView lobbyRoomsHeaderView;
    public LobbyRoomsDetailView lobbyRoomsDetailView;
    public HomeRegularOfferView homeRegularOfferView;
    public PrivateRoomButtonView privateRoomButtonView;
    public CloseButtonView backButton;


    public void renderView(LobbyViewItemClickModel lobbyItemClickModel)
    {
        homeRegularOfferView.disableOfferView();
        switch (lobbyItemClickModel.type)
        {
            case LobbyViewItemClickType.TOURNAMENTS:
                // data must be a string key into tournamentGames, such as the "sit-n-go" that
                // LobbyTournamentsButtonListener sends.
                string title = (string)lobbyItemClickModel.data;
                TournamentGameModel tournamentGameModel = MainUpdates.instance.mainModel.gamesModel.tournaments.tournamentGames[title];
                renderTournaments(tournamentGameModel);
                privateRoomButtonView.onRenderCreatePrivateRoomButtonView(PrivateRoomType.TOURNAMENTS);
                break;

            case LobbyViewItemClickType.CASHGAMES:
                string row = (string)lobbyItemClickModel.data;
                CashGameModel cashGameModel = MainUpdates.instance.mainModel.gamesModel.cashGames.cashGames[row];
                renderCashGame(cashGameModel);
                privateRoomButtonView.onRenderCreatePrivateRoomButtonView(PrivateRoomType.CASH_GAMES);
                break;


            // Any other click type still activates the panel and wires the back button, but
            // renders no rooms.
            default:
                break;
        }

        gameObject.SetActive(true);
        addBackButtonListner();
    }

    private void renderTournaments(TournamentGameModel tournamentGameModel)
    {
        lobbyRoomsHeaderView.renderText("Select Sit-n-Go Tournament Rooms");
        lobbyRoomsDetailView.renderTournamentView(tournamentGameModel);
    }

    private void renderCashGame(CashGameModel cashGameModel)
    {
        lobbyRoomsHeaderView.renderText("Select Cash Game Rooms");
        lobbyRoomsDetailView.renderCashRoomsView(cashGameModel);
    }


    public void resetRoomSelectorSlider()
    {
        lobbyRoomsDetailView.resetLobbyRoomSelectorSlider();
    }

    public void disable()
    {
        gameObject.SetActive(false);
    }

    private void addBackButtonListner()
    {
        backButton.renderCloseButtonView(onBackClicked);
    }

    public void onBackClicked() {

        disable();
        // The flag is set before the broadcast, so listeners of the back event already see the
        // lobby flag as true.
        MainUpdates.instance.mainModel.isLobbyView = true;
        LobbyViewItemClickModel lobbyItemClickModel = new LobbyViewItemClickModel();
        lobbyItemClickModel.type = LobbyViewItemClickType.ROOMSBACKCLICKED;
        PubSub.Broadcast(PubSubSubscriptionsType.LOBBY_ITEM_CLICK, lobbyItemClickModel);
    }
}
