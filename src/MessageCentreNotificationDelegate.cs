/// <summary>
/// Callback signature whose handlers receive a MessageCentreNotificationModel argument.
/// </summary>
public delegate void MessageCentreNotificationDelegate(MessageCentreNotificationModel messageCentreNotificationModel);
