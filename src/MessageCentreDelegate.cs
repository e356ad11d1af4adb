/// <summary>
/// Callback signature whose handlers receive a MessageCentreModel and return nothing.
/// </summary>
public delegate void MessageCentreDelegate(MessageCentreModel messageCentreModel);
