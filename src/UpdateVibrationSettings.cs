/*
 * Vibration toggle: starts at 1 or 0 from the saved flag. After each animation it saves true only
 * when the slider ended at exactly 1, then broadcasts.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdateVibrationSettings : BaseUpdateSettings {
    void OnEnable () {
        bool vibrate = VibrationSettings.IsVibrationEnabled ();

        float vibrateValue = vibrate ? 1 : 0;

        Init (vibrateValue);
    }

    public override void updateCurrentSettingValue (float value) {
        bool vibrate = value == 1 ? true : false;

        VibrationSettings.SaveVibration(vibrate);
        base.updateCurrentSettingValue(value);
    }
}
