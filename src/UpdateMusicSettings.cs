/*
 * Music toggle: starts from the stored music volume and, after each animation, saves the slider's
 * end value before the base broadcast.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdateMusicSettings : BaseUpdateSettings {
    CustomMusicDelegate customMusicDelegate;
    void OnEnable () {
        float musicVolume = SoundSettings.fetchMusicVolume ();
        // A stored volume of 0.5 truncates to 0 in Init, and the finished animation then saves 0.
        Init (musicVolume);
    }

    void OnDisable () {
    }

    public override void updateCurrentSettingValue (float musicVolume) {
        SoundSettings.saveMusicVolume(musicVolume);
        base.updateCurrentSettingValue(musicVolume);
    }

    void onCustomMusicEvents (CustomMusicModel customMusicModel) {
        
    }
}
