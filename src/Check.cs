using UnityEngine.UI;

/// <summary>
/// Check button: sends action:check. A check has no amount to show; the action's value, if the
/// server gives one, goes out as the chips.
/// </summary>
public class Check : PokerActionButton
{
    // Manually updated attributes
    public Button checkButton;

    protected override Button button { get { return checkButton; } }

    protected override bool isRequiredAt(GameplayTutorialEntity step) { return step.isCheckActionRequired; }

    protected override void broadcastEffect() { GameplayEffectsUpdates.BroadcastPlayerCheck(); }

    protected override void send(long? chips) { SubRoomChannel.check(subRoomId, chips, roomType, actionRequestId); }
}
