/*
 * Toggle that starts from value 0 on every enable and does nothing when its animation finishes.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UpdateHandmeterSettings : BaseUpdateSettings {
    void OnEnable () {
        Init (0f);
    }

    public override void updateCurrentSettingValue (float vibrateValue) {
        
    }
}
