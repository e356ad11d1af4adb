/// <summary>
/// Two loader commands, where HIDE is 0 and SHOW is 1.
/// </summary>
public enum ProgressLoadingEventType {
    HIDE,
    SHOW
}
