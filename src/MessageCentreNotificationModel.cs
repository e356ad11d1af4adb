using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The count and the list are filled in separately, so the count is not derived from
/// messages.Count.
/// </summary>
public class MessageCentreNotificationModel 
{
    public int notificationCount; //notificationCount will tell how many notifications are there
    public List<MessageCentreModel> messages; //messages will give you list of notification
}
