/// <summary>
/// Reports a custom event (an install through an invite, a share ...) to Branch.
/// </summary>
public static class BranchEvent {

    public static void sendEvent (string eventName) {
        Branch.userCompletedAction (eventName);
    }
}
