using UnityEngine.UI;

/// <summary>
/// Fold button: sends action:fold, which carries no chips.
/// </summary>
public class Fold : PokerActionButton
{
    // Manually updated attributes
    public Button foldButton;

    protected override Button button { get { return foldButton; } }

    protected override long? chipsOf(PossibleAction possibleAction) { return null; }

    protected override bool isRequiredAt(GameplayTutorialEntity step) { return step.isFoldActionRequired; }

    protected override void broadcastEffect() { GameplayEffectsUpdates.BroadcastPlayerFold(); }

    protected override void send(long? chips) { SubRoomChannel.fold(subRoomId, roomType, actionRequestId); }
}
