/*
 * Each time it is enabled, sets the in-app toggle from the stored flag.
 * updateInAppNotificationValue saves the toggle state and broadcasts an UpdateSettings
 * server-channel event with no settings model.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UpdateInappSettings : MonoBehaviour {
    [SerializeField]Toggle inAppToggle ;

    void OnEnable () {
        Init ();
    }

    void Init () {
        inAppToggle.isOn = InAppSettings.IsInAppNotificationRequired();
    }

    public void updateInAppNotificationValue () {
        InAppSettings.SaveInAppNotificationRequired(inAppToggle.isOn);
        ServerChannelEvent serverChannelEvent = new ServerChannelEvent(ServerChannelEventType.UpdateSettings, null, null);
        PubSub.Broadcast(PubSubSubscriptionsType.SERVER_CHANNEL_EVENT, serverChannelEvent);
    }
}
