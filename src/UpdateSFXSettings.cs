/*
 * Sound-effects toggle: starts from the stored SFX volume and saves the slider's end value, 0 or
 * 1, before the base broadcast.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdateSFXSettings : BaseUpdateSettings {
    void OnEnable () {
        float sfxVolume = SoundSettings.fetchSFXVolume ();
        Init (sfxVolume);
    }

    public override void updateCurrentSettingValue (float sfxVolume) {
        SoundSettings.saveSFXVolume(sfxVolume);
        base.updateCurrentSettingValue(sfxVolume);
    }
}
