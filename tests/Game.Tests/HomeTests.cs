using System.IO;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class HomeTests
{
    [Fact]
    public void HomeHoldsTheLobbyDataAndShowsChipsPushedLater()
    {
        Engine.Boot();
        ServerLog.WaitForLobbyData();
        MainModel model = MainUpdates.instance.mainModel;
        // Waits until the IAPs, the cash games and the alias are all set before reading any of
        // them.
        Assert.True(Engine.Until(() => model.iapsModel != null && model.gamesModel.cashGames != null && model.userProfile.alias != null));

        Assert.Equal("Guest", model.userProfile.alias);
        Assert.Equal(50000L, model.userProfile.chips);
        // Assert.Equal compares the key sequences in order, so the games must keep the order of
        // the server's reply.
        Assert.Equal(new[] { "virtual-texas-holdem", "c2" }, model.gamesModel.cashGames.cashGames.Keys);
        Assert.Equal("Beginner", model.gamesModel.cashGames.cashGames["virtual-texas-holdem"].cashGamesRooms["r1"].name);
        Assert.Equal("chips_100k", model.iapsModel.regularIAPs[0].uid);
        HomeUserProfileView profileView = Object.FindObjectOfType<HomeView>().lobbyUserProfile;
        Assert.Equal("Guest", profileView.aliasNameText.text);
        // The lobby's 50000 chips are shown with a dollar sign and a thousands separator.
        Assert.Equal("$50,000", profileView.virtualChipsText.text);

        JObject chips = new JObject { { "user_chips", new JObject { { "chips", 1234567 }, { "golds", 12 } } } };
        Engine.Server.Push(Topic.userUpdatesChannel, "update:user_chips_golds", new JObject { { "success", true }, { "response", chips } });

        // 1,234,567 chips are shortened to millions with one decimal, which gives "$1.2M"; the
        // golds are shown as the plain number 12.
        Assert.True(Engine.Until(() => profileView.virtualChipsText.text == "$1.2M"));
        Assert.Equal("12", profileView.goldsText.text);

        // Stats with no level hide the level bar; the lobby's stats show it again.
        JObject stats = (JObject)JObject.Parse(File.ReadAllText(Path.Combine(System.AppContext.BaseDirectory, "replies.json")))["v4:get:lobby_info"][0]["payload"]["response"]["user_stats"];
        // Removing exp_level on a deep clone leaves the original stats intact for the second push.
        JObject noLevel = (JObject)stats.DeepClone();
        noLevel.Remove("exp_level");
        Engine.Server.Push(Topic.userUpdatesChannel, "update:user_stats", new JObject { { "success", true }, { "response", new JObject { { "user_stats", noLevel } } } });
        Assert.True(Engine.Until(() => !profileView.progressSlider.gameObject.activeSelf));
        Engine.Server.Push(Topic.userUpdatesChannel, "update:user_stats", new JObject { { "success", true }, { "response", new JObject { { "user_stats", stats } } } });
        Assert.True(Engine.Until(() => profileView.progressSlider.gameObject.activeSelf));

        PopUpUpdates.BroadcastShowRateUsView();
        Assert.True(Engine.Until(() => Object.FindObjectOfType<RateUsPopPanelView>() != null));
        RateUsPopPanelView panel = Object.FindObjectOfType<RateUsPopPanelView>();
        // The rate-us window has come in once it rests at its local origin.
        Assert.True(Engine.Until(() => panel.rateUsWindowTr.localPosition == Vector3.zero));
    }

    [Fact]
    public void HomesButtonsOpenTheProfileEditorTheLeaderboardTheSettingsAndTheStore()
    {
        Engine.Boot();
        // Another test may have left the game outside Home.
        if (SceneManager.GetActiveScene().name != SceneConstants.HOME_SCENE) SceneManager.LoadScene(SceneConstants.HOME_SCENE);
        Assert.True(Engine.Until(() => Object.FindObjectOfType<HomeView>() != null));
        Controls.Press(Object.FindObjectOfType<UserProfileButtonView>().userProfileButton, SceneConstants.USER_PROFILE_SCENE);
        // GameObject.Find only finds active objects, so the edit button must already be showing in
        // the profile scene.
        GameObject.Find("EditAliasButton").GetComponent<Button>().onClick.Invoke();
        UpdateUserProfilePanelView editor = Object.FindObjectOfType<UpdateUserProfilePanelView>();
        // Both canvas groups are checked right after the click with no frames stepped, so the
        // editor must become visible at once.
        Assert.Equal(new[] { 1f, 1f }, new[] { editor.canvasGroup.alpha, editor.updateAliasNameView.canvasGroup.alpha });
        Controls.BackHome();

        Controls.Press(Object.FindObjectOfType<LeaderBoardButtonView>().leaderBoardButton, SceneConstants.LEADERBOARD_SCENE);
        // The leaderboard has its own back button instead of the TabsViews one.
        Controls.Press(Object.FindObjectOfType<LeaderboardPanelView>().backButton, SceneConstants.HOME_SCENE);

        Controls.Press(GameObject.Find("SettingsButton").GetComponent<Button>(), SceneConstants.USER_SETTING_SCENE);
        // Inside the settings scene, the settings button opens the settings and feedback panel.
        Object.FindObjectOfType<SettingButtonView>().settingsButton.onClick.Invoke();
        Assert.True(Engine.Until(() => Object.FindObjectOfType<UserSettingAndFeedbackPanelView>() != null));
        Controls.BackHome();

        Controls.Press(Object.FindObjectOfType<IAPButtonView>().iAPButton, SceneConstants.USER_IAP_SCENE);
        Controls.BackHome();
    }
}

/// <summary>The scenes' own buttons, as a player presses them.</summary>
static class Controls
{
    /// <summary>Presses a button of the loaded scene and waits for that scene.</summary>
    public static void Press(Button button, string scene)
    {
        button.onClick.Invoke();
        Assert.True(Engine.Until(() => SceneManager.GetActiveScene().name == scene));
    }

    /// <summary>The back button (TabsViews') of a scene that has no other way back.</summary>
    public static void BackHome()
    {
        // The TabsViews object carries the Button that leads back to Home.
        Press(Object.FindObjectOfType<TabsViews>().GetComponent<Button>(), SceneConstants.HOME_SCENE);
    }
}
