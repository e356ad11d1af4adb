/*
 * Wires two lobby buttons to lobby item click broadcasts for the game id "virtual-texas-holdem".
 * The cash games button plays a click sound, and 0.2 seconds later it sends an analytics event and
 * a CASHGAMES click. The quick game button sends QUICKPLAY_CASH_GAMES at once, with no sound and
 * no analytics.
 */
using UnityEngine;
using UnityEngine.UI;

public class LobbyCashGamesButtonListener : MonoBehaviour
{
	public Button lobbyCashGamesButton;
	public Button cashGameQuickGameButton;

	void Awake()
	{
		addButtonListener();
	}

	private void addButtonListener()
	{
		// Clearing first keeps repeated calls from stacking duplicate handlers; it also removes
		// any listeners added elsewhere, such as in the Inspector.
		lobbyCashGamesButton.onClick.RemoveAllListeners();
		lobbyCashGamesButton.onClick.AddListener(onLobbyCashGamesButtonClicked);

		cashGameQuickGameButton.onClick.RemoveAllListeners();
		cashGameQuickGameButton.onClick.AddListener(onQuickGameButtonClicked);
	}

	private void onLobbyCashGamesButtonClicked()
	{
		EffectsUpdates.BroadcastButtonClickSound();
		// Invoke finds the method by its name string, so renaming executeButtonAction would stop
		// the action without a compile error.
		Invoke("executeButtonAction", 0.2f);
	}

	private void executeButtonAction(){
		GAUpdates.BroadcastSelectedCashGameEvent();

		LobbyViewItemClickModel lobbyItemClickModel = new LobbyViewItemClickModel();
		lobbyItemClickModel.type = LobbyViewItemClickType.CASHGAMES;
		lobbyItemClickModel.data = "virtual-texas-holdem";
		PubSub.Broadcast(PubSubSubscriptionsType.LOBBY_ITEM_CLICK, lobbyItemClickModel);
		// Cancels any other pending runs of this method, so a second click within the 0.2 second
		// delay does not repeat the broadcast.
		CancelInvoke ("executeButtonAction");
	}

	private void onQuickGameButtonClicked()
	{
		LobbyViewItemClickModel lobbyItemClickModel = new LobbyViewItemClickModel();
		lobbyItemClickModel.type = LobbyViewItemClickType.QUICKPLAY_CASH_GAMES;
		lobbyItemClickModel.data = "virtual-texas-holdem";
		PubSub.Broadcast(PubSubSubscriptionsType.LOBBY_ITEM_CLICK, lobbyItemClickModel);
	}
}
