/// <summary>
/// Callback signature whose handlers receive a ProgressLoadingEvent argument.
/// </summary>
public delegate void ProgressLoadingDelegate(ProgressLoadingEvent progressLoadingEvent);
