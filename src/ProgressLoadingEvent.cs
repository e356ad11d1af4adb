/// <summary>
/// Carries one show-or-hide instruction for the progress loader.
/// </summary>
public class ProgressLoadingEvent
{
    public ProgressLoadingEventType type;
}
