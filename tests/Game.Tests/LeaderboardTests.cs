using System.Linq;
using GameServerStandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LeaderboardTests
{
    static int Logged(string text)
    {
        // Count runs inside the lock, so the log does not change while it is counted.
        lock (GameServer.lines) return GameServer.lines.Count(l => l.Contains(text));
    }

    /// <summary>Home's leaderboard button, then the lists from the server.</summary>
    static LeaderboardPanelView OpenLeaderboard()
    {
        Engine.Boot();
        if (SceneManager.GetActiveScene().name != SceneConstants.HOME_SCENE) SceneManager.LoadScene(SceneConstants.HOME_SCENE);
        Assert.True(Engine.Until(() => SceneManager.GetActiveScene().name == SceneConstants.HOME_SCENE));
        Controls.Press(Object.FindObjectOfType<LeaderBoardButtonView>().leaderBoardButton, SceneConstants.LEADERBOARD_SCENE);
        LeaderboardPanelView panel = Object.FindObjectOfType<LeaderboardPanelView>();
        // The list is filled once the first pooled row shows a rank.
        Assert.True(Engine.Until(() => !string.IsNullOrEmpty(panel.rankListView.listPool[0].rank.text)));
        return panel;
    }

    static string[] Rows(LeaderboardPanelView panel)
    {
        // Only active rows count, so unused pool items left hidden do not appear in the array.
        return panel.rankListView.listPool.Where(i => i.gameObject.activeSelf)
            .Select(i => i.rank.text + " " + i.aliasName.text + (i.currentPlayerHighlightImage.enabled ? " *" : "")).ToArray();
    }

    static void BackHome(LeaderboardPanelView panel)
    {
        panel.backButton.onClick.Invoke();
        Assert.True(Engine.Until(() => SceneManager.GetActiveScene().name == SceneConstants.HOME_SCENE));
    }

    [Fact]
    public void BothListsShowInRankOrderWithThePlayersRowMarked()
    {
        LeaderboardPanelView panel = OpenLeaderboard();
        LeaderboardToggleSwitch toggles = panel.leaderboardToggleSwitch;
        string[] country = { "1. Bea", "2. Bob", "10. YOU *" };
        Assert.Equal(country, Rows(panel));

        // One tap on World: the toggle group turns Regional off.
        toggles.worldWideToggleItem.toggleButton.isOn = true;
        Assert.False(toggles.regionalToggleItem.toggleButton.isOn);
        // The player's row "100. YOU *" sits fourth in the pool, between ranks 3 and 4, so the
        // check fixes the pool's display order rather than numeric order.
        Assert.Equal(new[] { "1. Ace", "2. Bea", "3. Cid", "100. YOU *", "4. Bob" }, Rows(panel));
        toggles.regionalToggleItem.toggleButton.isOn = true;
        // Switching back must give exactly the regional rows from before.
        Assert.Equal(country, Rows(panel));
        BackHome(panel);
    }

    [Fact]
    public void ARowOpensThatPlayersProfile()
    {
        LeaderboardPanelView panel = OpenLeaderboard();
        panel.leaderboardToggleSwitch.worldWideToggleItem.toggleButton.isOn = true;
        panel.rankListView.listPool[0].profilePicItem.onClick.Invoke();

        LeaderboardUserProfilePanelView profile = Object.FindObjectOfType<LeaderboardUserProfilePanelView>();
        Assert.True(Engine.Until(() => profile.userProfileViewCanvasGroup.alpha == 1f));
        // The first world row is Ace, so the profile request must name Ace's id, u9.
        Assert.True(Logged("\"event\":\"v3:get:gameplay_profile\",\"payload\":{\"request\":{\"user_id\":\"u9\"}") > 0);
        Assert.Equal("Ace", profile.leaderboardUserProfileInfo.aliasNameText.text);
        Assert.Equal("120", profile.leaderboardPlayerStatsInfo.cashGamesStatsInfo.totalWinsText.text);
        Assert.Equal("Full House", profile.leaderboardPlayerStatsInfo.cashGamesStatsInfo.besthandsCardTypeText.text);
        BackHome(panel);
    }

    [Fact]
    public void SharingTheRankUploadsTheScreenshotAndSharesTheLink()
    {
        LeaderboardPanelView panel = OpenLeaderboard();
        panel.shareButton.onClick.Invoke();
        LeaderboardRankSharePanelView share = Object.FindObjectOfType<LeaderboardRankSharePanelView>();
        // The share panel's global rank 100 and regional rank 10 match the player's rows in the
        // two lists.
        Assert.Equal(new[] { "100", "10" }, new[] { share.globalRankText.text, share.regionalRankText.text });

        int uploads = Logged("HTTP POST /upload "), links = Logged("\"event\":\"user:shared_link\"");
        share.shareRankButton.onClick.Invoke();
        Assert.True(Engine.Until(() => Logged("\"event\":\"user:shared_link\"") > links));
        // Once the link event is logged, exactly one upload must have been logged for this share.
        Assert.Equal(uploads + 1, Logged("HTTP POST /upload "));
        BackHome(panel);
    }
}
