/*
 * Each time it is enabled, sets the auto-sit toggle from the stored flag. updateAutoSitValue saves
 * the toggle state and broadcasts an UpdateSettings server-channel event with no settings model.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UpdateAutoSitSettings : MonoBehaviour {
    [SerializeField]Toggle autoSitToggle ;

    void OnEnable () {
        Init ();
    }

    void Init () {
        autoSitToggle.isOn = AutoSitSettings.IsAutoSit();
    }

    public void updateAutoSitValue () {
        AutoSitSettings.SaveAutoSit(autoSitToggle.isOn);
        ServerChannelEvent serverChannelEvent = new ServerChannelEvent(ServerChannelEventType.UpdateSettings, null, null);
        PubSub.Broadcast(PubSubSubscriptionsType.SERVER_CHANNEL_EVENT, serverChannelEvent);
    }
}
