/*
 * Drives the private-table form from the cash lobby and reads the game's create requests back out
 * of the server log. ServerLines filters log lines by substring under the log's lock.
 * LastCreateRequest parses the JSON of the latest create line and returns its payload.request, so
 * each check reads the most recent form submit.
 */
using System.Linq;
using GameServerStandIn;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;

public class PrivateTablesTests
{
    static string[] ServerLines(string text)
    {
        lock (GameServer.lines) return GameServer.lines.Where(l => l.Contains(text)).ToArray();
    }

    /// <summary>The request of the last room creation the server got.</summary>
    static JObject LastCreateRequest()
    {
        string sent = ServerLines("\"event\":\"create:private_cash_game_room\"").Last();
        // The log line is cut at its first '{' so that JObject.Parse gets the frame's JSON without
        // the line's prefix.
        return (JObject)JObject.Parse(sent.Substring(sent.IndexOf('{')))["payload"]["request"];
    }

    [Fact]
    public void CreatingAPrivateTableSendsTheChosenNameSeatsBuyInsAndSpeed()
    {
        Engine.Boot();
        // This is how the log records the game leaving the private rooms channel.
        string leave = "\"topic\":\"" + Topic.privateRoomsChannel + "\",\"event\":\"phx_leave\"";
        Assert.True(Engine.Until(() => MainUpdates.instance.mainModel.gamesModel.cashGames != null));
        int listRequests = ServerLines("\"event\":\"get:private_cash_game_rooms\"").Length;
        Object.FindObjectOfType<LobbyCashGamesButtonListener>().lobbyCashGamesButton.onClick.Invoke();
        PrivateRoomButtonView privateButton = Object.FindObjectOfType<PrivateRoomButtonView>();
        // Waits until the selector shows a room before the private button is pressed.
        Assert.True(Engine.Until(() => !string.IsNullOrEmpty(Object.FindObjectOfType<LobbySelectedRoomInfoView>().roomNameText.text)));
        privateButton.createPrivateRoomButton.onClick.Invoke();

        Assert.True(Engine.Until(() => ServerLines("get_private_cash_game_rooms:reply").Length > listRequests));
        PrivateRoomsPanelView panel = Object.FindObjectOfType<PrivateRoomsPanelView>();
        panel.createPrivateTableButtonView.createTableButton.onClick.Invoke();
        CreatePrivateTableView form = panel.createPrivateTableView;
        form.editPrivateRoomName.editTableNameTextButton.onClick.Invoke();
        form.editPrivateRoomName.editTableNameInputField.text = "Friday Game";
        form.editPrivateRoomName.editTableNameInputField.DeactivateInputField();
        form.playerCountSliderView.toggleSlider.GetComponent<EventTrigger>().OnPointerClick(null);
        Assert.True(Engine.Until(() => form.playerCountSliderView.toggleSlider.value == 0f));
        form.createButton.onClick.Invoke();

        // Leaves are counted before the create reply arrives, so the later wait sees a leave that
        // follows this request.
        int leaves = ServerLines(leave).Length;
        Assert.True(Engine.Until(() => ServerLines("create_private_cash_game_room:reply").Length > 0));
        JObject request = LastCreateRequest();
        Assert.Equal("Friday Game", (string)request["table_name"]);
        Assert.Equal(9, (int)request["players_count"]);
        Assert.Equal(10000, (int)request["min_buy_in"]);
        Assert.Equal(20000, (int)request["max_buy_in"]);
        Assert.Equal("Fast", (string)request["table_speed"]);

        // A buy-in step picked on the slider is the one shown and sent (once the first request's channel is left).
        Assert.True(Engine.Until(() => ServerLines(leave).Length > leaves));
        int replies = ServerLines("create_private_cash_game_room:reply").Length;
        // Slider value 0.4 must show $400K / 800K and send 400000 and 800000 as the minimum and
        // maximum buy-ins.
        form.buyInSlider.value = 0.4f;
        Assert.Equal("$400K / 800K", form.privateRoomSliderCurrentBuyInValue.currentBuyInText.text);
        form.createButton.onClick.Invoke();
        Assert.True(Engine.Until(() => ServerLines("create_private_cash_game_room:reply").Length > replies));
        request = LastCreateRequest();
        Assert.Equal(new[] { 400000, 800000 }, new[] { (int)request["min_buy_in"], (int)request["max_buy_in"] });

        SceneManager.LoadScene(SceneConstants.HOME_SCENE);
        // Waits until the new Home has its lobby controller and the old panel is no longer found.
        Assert.True(Engine.Until(() => Object.FindObjectOfType<PrivateRoomsPanelView>() != panel && Object.FindObjectOfType<LobbyViewPanelController>() != null));
    }
}
