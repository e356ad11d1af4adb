using DeltaDNA;
using UnityEngine;

/// <summary>
/// The analytics event that registers the device's push notification token with DeltaDNA.
/// </summary>
public class PushNotificationTokenModel
{
    public GameEvent gameEvent;

    public PushNotificationTokenModel(string token)
    {
        gameEvent = new GameEvent("notificationServices");
        gameEvent.AddParam("pushNotificationToken", token);
    }
}
