using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

public class HomeTests
{
    [Fact]
    public void HomeHoldsTheLobbyDataAndShowsChipsPushedLater()
    {
        Engine.Boot();
        ServerLog.WaitForLobbyData();
        MainModel model = MainUpdates.instance.mainModel;
        Assert.True(Engine.Until(() => model.iapsModel != null && model.gamesModel.cashGames != null && model.userProfile.alias != null));

        Assert.Equal("Guest", model.userProfile.alias);
        Assert.Equal(50000L, model.userProfile.chips);
        Assert.Equal(new[] { "virtual-texas-holdem", "c2" }, model.gamesModel.cashGames.cashGames.Keys);
        Assert.Equal("Beginner", model.gamesModel.cashGames.cashGames["virtual-texas-holdem"].cashGamesRooms["r1"].name);
        Assert.Equal("chips_100k", model.iapsModel.regularIAPs[0].uid);
        HomeUserProfileView profileView = Object.FindObjectOfType<HomeView>().lobbyUserProfile;
        Assert.Equal("Guest", profileView.aliasNameText.text);
        Assert.Equal("$50,000", profileView.virtualChipsText.text);

        JObject chips = new JObject { { "user_chips", new JObject { { "chips", 1234567 }, { "golds", 12 } } } };
        Engine.Server.Push(Topic.userUpdatesChannel, "update:user_chips_golds", new JObject { { "success", true }, { "response", chips } });

        Assert.True(Engine.Until(() => profileView.virtualChipsText.text == "$1.2M"));
        Assert.Equal("12", profileView.goldsText.text);

        PopUpUpdates.BroadcastShowRateUsView();
        Assert.True(Engine.Until(() => Object.FindObjectOfType<RateUsPopPanelView>() != null));
        RateUsPopPanelView panel = Object.FindObjectOfType<RateUsPopPanelView>();
        Assert.True(Engine.Until(() => panel.rateUsWindowTr.localPosition == Vector3.zero));
    }
}
