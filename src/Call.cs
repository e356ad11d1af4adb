using UnityEngine.UI;

/// <summary>
/// Call button: shows the amount to call and sends action:call with it.
/// </summary>
public class Call : PokerActionButton
{
    // Manually updated attributes
    public Text callAmountText;
    public Button callButton;

    protected override Button button { get { return callButton; } }

    protected override Text amountText { get { return callAmountText; } }

    protected override bool isRequiredAt(GameplayTutorialEntity step) { return step.isCallActionRequired; }

    protected override void broadcastEffect() { GameplayEffectsUpdates.BroadcastPlayerCall(); }

    protected override void send(long? chips) { SubRoomChannel.call(subRoomId, chips, roomType, actionRequestId); }
}
