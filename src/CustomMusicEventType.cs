/// <summary>
/// Three playback states, numbered implicitly PLAYED 0, PAUSED 1 and STOPPED 2.
/// </summary>
public enum CustomMusicEventType {
    PLAYED,
    PAUSED,
    STOPPED
}
