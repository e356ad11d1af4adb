/// <summary>
/// Three possible-action states, implicitly ACTIVE 0, INACTIVE 1 and DELAY 2.
/// </summary>
public enum PossibleActionState {
    ACTIVE,
    INACTIVE,
    DELAY
}
