using System.Linq;
using GameServerStandIn;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class UserProfileTests
{
    /// <summary>
    /// Counts logged lines that start with "&lt;- " and carry the update:profile event plus the
    /// given text; the count is taken under the list's lock.
    /// </summary>
    static int Sends(string text)
    {
        lock (GameServer.lines) return GameServer.lines.Count(l => l.StartsWith("<- ") && l.Contains("\"event\":\"update:profile\"") && l.Contains(text));
    }

    static bool Sent(string text) { return Sends(text) > 0; }

    /// <summary>
    /// Read from the live model on every access, so a later server reply shows up here.
    /// </summary>
    static UserProfile Profile { get { return MainUpdates.instance.mainModel.userProfile; } }

    /// <summary>Home's profile button; the scene's own buttons then open its editors.</summary>
    static UpdateUserProfilePanelView OpenUserProfile()
    {
        Engine.Boot();
        if (SceneManager.GetActiveScene().name != SceneConstants.HOME_SCENE) SceneManager.LoadScene(SceneConstants.HOME_SCENE);
        // Waiting for a non-null alias means callers can record a real previous alias.
        Assert.True(Engine.Until(() => SceneManager.GetActiveScene().name == SceneConstants.HOME_SCENE && Profile.alias != null));
        ServerLog.WaitForLobbyData();
        Controls.Press(Object.FindObjectOfType<UserProfileButtonView>().userProfileButton, SceneConstants.USER_PROFILE_SCENE);
        return Object.FindObjectOfType<UpdateUserProfilePanelView>();
    }

    static void Press(string button) { GameObject.Find(button).GetComponent<UnityEngine.UI.Button>().onClick.Invoke(); }

    static void EnterAlias(UpdateUserProfilePanelView panel, string alias)
    {
        Press("EditAliasButton");
        panel.updateAliasNameView.aliasNameInputfield.text = alias;
    }

    [Fact]
    public void ANewAliasIsSavedAndShownOnHome()
    {
        UpdateUserProfilePanelView panel = OpenUserProfile();
        string old = Profile.alias;
        EnterAlias(panel, "Maverick");
        // A valid alias like "Maverick" leaves the label white.
        Assert.Equal(Color.white, panel.updateAliasNameView.aliasNameText.color);
        // Ending the edit is what the test then waits on for the outgoing alias update.
        panel.updateAliasNameView.aliasNameInputfield.DeactivateInputField();

        Assert.True(Engine.Until(() => Sent("\"alias\":\"Maverick\"") && Profile.alias == "Maverick"));
        Controls.BackHome();
        Assert.True(Engine.Until(() => Object.FindObjectOfType<HomeView>().lobbyUserProfile.aliasNameText.text == "Maverick"));

        // Replies with the old alias so later tests start from the same profile.
        JObject user = new JObject { { "user", new JObject { { "alias", old } } } };
        Engine.Server.Push(Topic.userUpdatesChannel, "profile:reply", new JObject { { "success", true }, { "response", user } });
        Assert.True(Engine.Until(() => Profile.alias == old));
    }

    [Fact]
    public void AOneCharacterAliasTurnsTheLabelRedAndSendsTheOldAlias()
    {
        UpdateUserProfilePanelView panel = OpenUserProfile();
        string old = Profile.alias;
        // Baseline count, so the wait below needs a new send of the old alias and not one from an
        // earlier test.
        int sends = Sends("\"alias\":\"" + old + "\"");
        EnterAlias(panel, "Z");
        // A single character turns the label red.
        Assert.Equal(Color.red, panel.updateAliasNameView.aliasNameText.color);
        panel.updateAliasNameView.aliasNameInputfield.DeactivateInputField();

        Assert.True(Engine.Until(() => Sends("\"alias\":\"" + old + "\"") > sends));
        // The rejected alias must never reach the server.
        Assert.False(Sent("\"alias\":\"Z\""));
        Controls.BackHome();
    }

    [Fact]
    public void PickingAnAvatarSendsItsURL()
    {
        UpdateUserProfilePanelView panel = OpenUserProfile();
        Press("EditAvatarButton");
        // Row 1 of the pool is checked against entry 1 of the avatar catalogue.
        AvatarItemView item = panel.updateUserAvatarView.avatarItemPool[1];
        AvatarModel avatar = null;
        // The catalogue may come again (after a reconnect): the row then shows the new one's picture.
        Assert.True(Engine.Until(() => (avatar = MainUpdates.instance.mainModel.avatarsModel.avatars[1]).isDownloaded && item.avatarItemImage.sprite == avatar.avatarSprite));

        // Switching the row's toggle on selects that avatar.
        item.itemToggle.isOn = true;
        Assert.True(Engine.Until(() => Sent("\"profile_pic_url\":\"" + avatar.avatarURL + "\"")));
        Assert.True(Engine.Until(() => Profile.profilePictureURL == avatar.avatarURL));
        Controls.BackHome();
    }
}

public class UserProfilePagesTests
{
    [Fact]
    public void TheProfileSceneShowsTheStatsAndTheAchievements()
    {
        // Repeats the opening steps inline but only waits for the scene, not for an alias.
        Engine.Boot();
        if (SceneManager.GetActiveScene().name != SceneConstants.HOME_SCENE) SceneManager.LoadScene(SceneConstants.HOME_SCENE);
        Assert.True(Engine.Until(() => SceneManager.GetActiveScene().name == SceneConstants.HOME_SCENE));
        ServerLog.WaitForLobbyData();
        Controls.Press(Object.FindObjectOfType<UserProfileButtonView>().userProfileButton, SceneConstants.USER_PROFILE_SCENE);

        UserCashGameStatsView stats = Object.FindObjectOfType<UserCashGameStatsView>();
        UserAchievementInfoView achievements = Object.FindObjectOfType<UserAchievementInfoView>();
        // Stats reading "0" and a named second achievement show both panels have received their
        // data.
        Assert.True(Engine.Until(() => stats.handsWonText.text == "0" && achievements.userAchievementItemPool[1].achievementItemName.text != ""));
        Assert.Equal("First Win", achievements.userAchievementItemPool[0].achievementItemName.text);
        // A locked achievement's detail offers no claim (another test unlocks a1).
        achievements.userAchievementItemPool.First(i => i.achievementItemName.text == "High Roller").achievementItemButton.onClick.Invoke();
        UserAchievementDetailView detail = achievements.userAchievementDetailView;
        Assert.Equal("LOCKED", detail.achievementStatusText.text);
        // A locked achievement shows neither the claim button nor the claimed tick.
        Assert.False(detail.achievementClaimButton.gameObject.activeInHierarchy);
        Assert.False(detail.achievementClaimedTickImage.activeInHierarchy);

        // Returns home so the next test finds the scene it expects.
        Controls.BackHome();
    }
}
