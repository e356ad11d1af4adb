/*
 * Push-notification toggle: starts at 1 or 0 from whether notifications are enabled, then turns
 * push notifications on or off after each animation.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdateNotificationSettings : BaseUpdateSettings {
    void OnEnable () {
        bool notificationToggleState =  MarketingAutomation.isNotificationEnabled();
        float notificationToggleValue= notificationToggleState? 1:0;

        Init (notificationToggleValue);
    }

    public override void updateCurrentSettingValue (float value) {
        // Only exactly 1 counts as enabled; the tween ends at exactly 1 or 0.
        bool isEnabled = value == 1 ? true : false;
        if (isEnabled) {
            MarketingAutomation.EnablePushNotifications ();
        } else {
            MarketingAutomation.DisablePushNotifcations();
        }
        base.updateCurrentSettingValue(value);
    }
}
