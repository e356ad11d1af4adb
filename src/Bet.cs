using UnityEngine.UI;

/// <summary>
/// Bet button: shows the amount to bet and sends action:bet with it.
/// </summary>
public class Bet : PokerActionButton
{
    // Manually updated attributes
    public Text betAmountText;
    public Button betButton;

    protected override Button button { get { return betButton; } }

    protected override Text amountText { get { return betAmountText; } }

    protected override bool isRequiredAt(GameplayTutorialEntity step) { return step.isBetActionRequired; }

    protected override void broadcastEffect() { GameplayEffectsUpdates.BroadcastPlayerBet(); }

    protected override void send(long? chips) { SubRoomChannel.bet(subRoomId, chips, roomType, actionRequestId); }
}
