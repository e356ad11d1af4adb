/// <summary>
/// Callback signature whose handlers receive a CurrentChair value.
/// </summary>
public delegate void CurrentChairDelegate(CurrentChair currentChair);
