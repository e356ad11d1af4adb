using UnityEngine.UI;

/// <summary>
/// All-in button: shows the chips that go in and sends action:all_in with them.
/// </summary>
public class AllIn : PokerActionButton
{
    // Manually updated attributes
    public Text allInAmountText;
    public Button allInButton;

    protected override Button button { get { return allInButton; } }

    protected override Text amountText { get { return allInAmountText; } }

    protected override bool isRequiredAt(GameplayTutorialEntity step) { return step.isAllInActionRequired; }

    protected override void broadcastEffect() { GameplayEffectsUpdates.BroadcastPlayerAllIn(); }

    protected override void send(long? chips) { SubRoomChannel.allIn(subRoomId, chips, roomType, actionRequestId); }
}
