/*
 * Exercises the settings screen. Its switches are flipped with simulated pointer clicks, and the
 * tests check music playback, sound-effect volume, and whether a button click writes "[Vibrate]"
 * to the console. OpenSettings is the shared entry: it boots, makes sure Home is loaded, opens the
 * settings scene, then opens its panel. The switch test also rebuilds the model and signs in again
 * to show the choices persist, then flips everything back. Each test ends at Home through
 * Controls.BackHome.
 */
using System;
using System.IO;
using System.Linq;
using GameServerStandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

public class SettingsTests
{
    /// <summary>Home, the settings screen, then its settings button.</summary>
    static UserSettingAndFeedbackPanelView OpenSettings()
    {
        Engine.Boot();
        // The scene is loaded only when Home is not already active, so a test that is already at
        // Home does not reload it.
        if (SceneManager.GetActiveScene().name != SceneConstants.HOME_SCENE) SceneManager.LoadScene(SceneConstants.HOME_SCENE);
        Assert.True(Engine.Until(() => Object.FindObjectOfType<HomeView>() != null));
        // The press must lead to the user settings scene before the settings button inside it can
        // be found.
        Controls.Press(GameObject.Find("SettingsButton").GetComponent<UnityEngine.UI.Button>(), SceneConstants.USER_SETTING_SCENE);
        Object.FindObjectOfType<SettingButtonView>().settingsButton.onClick.Invoke();
        Assert.True(Engine.Until(() => Object.FindObjectOfType<UserSettingAndFeedbackPanelView>() != null));
        return Object.FindObjectOfType<UserSettingAndFeedbackPanelView>();
    }

    static void Click(BaseUpdateSettings settingSwitch)
    {
        // OnPointerClick with null pointer data fires the trigger's click entries as a tap would.
        // The two frames let the switch apply its effect before the checks.
        settingSwitch.toggleSlider.GetComponent<UnityEngine.EventSystems.EventTrigger>().OnPointerClick(null);
        Engine.Frames(2);
    }

    static string ConsoleDuring(Action action)
    {
        // The original writer is kept and restored in finally, so console output is restored even
        // if the action throws.
        TextWriter console = Console.Out;
        StringWriter written = new StringWriter();
        Console.SetOut(written);
        try { action(); }
        finally { Console.SetOut(console); }
        return written.ToString();
    }

    [Fact]
    public void SwitchesTakeEffectAtOnceAndMusicStaysOffAfterARestart()
    {
        UserSettingAndFeedbackPanelView panel = OpenSettings();
        AudioSource music = Object.FindObjectOfType<MusicPlayer>().GetComponent<AudioSource>();
        Assert.True(music.isPlaying);

        Click(panel.GetComponent<UpdateMusicSettings>());
        Click(panel.GetComponent<UpdateSFXSettings>());
        Click(panel.GetComponent<UpdateVibrationSettings>());

        Assert.False(music.isPlaying);
        Assert.Equal(0f, SFXController.instance.audioSource.volume);
        // Vibration shows up only as a "[Vibrate]" line on the console during a button-click sound
        // broadcast.
        Assert.DoesNotContain("[Vibrate]", ConsoleDuring(EffectsUpdates.BroadcastButtonClickSound));

        // A restart: the PlayerPrefs file read again, the model built again, signed in again.
        PlayerPrefs.filePath = PlayerPrefs.filePath;
        MainUpdates.instance.Init();
        // Connects again without a completion callback; the wait below decides when sign-in is
        // done.
        PhoenixSocketConnectionHandler.instance.ConnectToServer(null);
        // Both the IAP model and the profile alias must be set before the Home screen is used
        // again.
        Assert.True(Engine.Until(() => MainUpdates.instance.mainModel.iapsModel != null && MainUpdates.instance.mainModel.userProfile.alias != null));
        Controls.BackHome();
        panel = OpenSettings();
        music = Object.FindObjectOfType<MusicPlayer>().GetComponent<AudioSource>();
        // Music stays silent after the restart, both stopped and at zero volume, so the choice was
        // read back from the saved preferences.
        Assert.False(music.isPlaying);
        Assert.Equal(0f, music.volume);

        // A second click on each switch turns it back on, which also leaves the settings as the
        // other tests expect them.
        Click(panel.GetComponent<UpdateMusicSettings>());
        Click(panel.GetComponent<UpdateSFXSettings>());
        Click(panel.GetComponent<UpdateVibrationSettings>());
        Assert.True(music.isPlaying);
        Assert.Equal(1f, SFXController.instance.audioSource.volume);
        Assert.Contains("[Vibrate]", ConsoleDuring(EffectsUpdates.BroadcastButtonClickSound));
        Controls.BackHome();
    }

    [Fact]
    public void FeedbackSendsTheRatingAndTheCommentAndAGoodOneAsksForAReview()
    {
        UserSettingAndFeedbackPanelView panel = OpenSettings();
        panel.GetComponent<SettingsCanvasView>().feedbackButton.onClick.Invoke();
        FeedbackCanvasView feedback = panel.GetComponent<FeedbackCanvasView>();
        // Choosing the toggle at index 1 leaves index 0 off. The request below then carries rating
        // 4 with the message "Good".
        feedback.emojiToggles[1].isOn = true;
        Assert.False(feedback.emojiToggles[0].isOn);
        feedback.inputFeedbackValue.text = "Nice tables";

        feedback.sendFeedbackButton.onClick.Invoke();

        string sent = "\"event\":\"user:feedback\",\"payload\":{\"request\":{\"rating\":4,\"message\":\"Good\",\"comment\":\"Nice tables\"}";
        // The log is read under its lock, as the other helpers do.
        Assert.True(Engine.Until(() => { lock (GameServer.lines) return GameServer.lines.Any(l => l.Contains(sent)); }));
        // A rating this high opens the rate-us window.
        Assert.True(feedback.rateUsPopWindowObject.activeSelf);
        Controls.BackHome();
    }

    [Fact]
    public void TheAutoSitEmailAndInAppTogglesSaveTheChoice()
    {
        UserSettingAndFeedbackPanelView panel = OpenSettings();
        UnityEngine.UI.Toggle[] toggles = new[] { "autoSitToggle", "emailToggle", "inAppToggle" }
            .Select(n => panel.transform.Find(n).GetComponent<UnityEngine.UI.Toggle>()).ToArray();
        // Reads the stored values, not the toggles, so the checks show what was saved.
        Func<bool[]> saved = () => new[] { AutoSitSettings.IsAutoSit(), EmailSettings.IsEmailPromotionsRequired(), InAppSettings.IsInAppNotificationRequired() };
        bool[] before = saved();
        // The toggles open showing the stored choices.
        Assert.Equal(before, toggles.Select(t => t.isOn));

        foreach (UnityEngine.UI.Toggle t in toggles) t.isOn = !t.isOn;
        // Flipping each toggle saves the opposite value at once, with no confirm step.
        Assert.Equal(before.Select(b => !b), saved());
        // Flips them back so later tests see the original choices.
        foreach (UnityEngine.UI.Toggle t in toggles) t.isOn = !t.isOn;
        Controls.BackHome();
    }
}
