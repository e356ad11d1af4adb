/// <summary>
/// Four client channel event kinds, numbered implicitly from Join 0 to LeaveAll 3.
/// </summary>
public enum ClientChannelEventType {
    Join,
    Event,
    Leave,
    LeaveAll
}
