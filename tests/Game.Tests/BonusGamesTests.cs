using System.Linq;
using GameServerStandIn;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class BonusGamesTests
{
    /// <summary>The payload of the first frame with that event the server got after the mark.</summary>
    internal static JObject Sent(int mark, string eventName)
    {
        // Received frames are logged with a "<- " prefix, which Substring(3) drops before parsing;
        // the event is matched as the compact text "event":"name", and the first such line after
        // the mark wins.
        string line = Lines(mark).FirstOrDefault(l => l.StartsWith("<- ") && l.Contains("\"event\":\"" + eventName + "\""));
        return line == null ? null : (JObject)JObject.Parse(line.Substring(3))["payload"];
    }

    /// <summary>The server's log lines after the mark.</summary>
    internal static string[] Lines(int mark)
    {
        // Copies the lines past the mark while holding the list's lock, so callers work on a
        // snapshot rather than the live list.
        lock (GameServer.lines) return GameServer.lines.Skip(mark).ToArray();
    }

    internal static int Mark()
    {
        lock (GameServer.lines) return GameServer.lines.Count;
    }

    /// <summary>Boots, goes Home and waits until the traffic of a sign-in (lobby data) is over.</summary>
    internal static void AtHome()
    {
        Engine.Boot();
        if (SceneManager.GetActiveScene().name != SceneConstants.HOME_SCENE) SceneManager.LoadScene(SceneConstants.HOME_SCENE);
        Assert.True(Engine.Until(() => SceneManager.GetActiveScene().name == SceneConstants.HOME_SCENE && Object.FindObjectOfType<HomeView>() != null));
        // Waits in 0.3-second slices until a whole slice adds no server line; seen starts at -1,
        // so at least one wait always runs, and a count of 40 both before and after a slice ends
        // the loop.
        for (int seen = -1; seen != Mark(); ) {
            seen = Mark();
            Engine.Until(() => false, 0.3f);
        }
    }

    static void Open(System.Action click, string scene)
    {
        AtHome();
        click();
        Assert.True(Engine.Until(() => SceneManager.GetActiveScene().name == scene));
        // Ten more frames let the new scene run before the test touches its objects.
        Engine.Frames(10);
    }

    static SlotMachineManager OpenSlotMachine()
    {
        Open(() => Object.FindObjectOfType<HomeSlotMachineButtonView>().slotMachineButton.onClick.Invoke(), SceneConstants.SLOT_MACHINE_SCENE);
        return Object.FindObjectOfType<SlotMachineManager>();
    }

    static void BackHome(CloseButtonView exitToLobbyButton)
    {
        exitToLobbyButton.closeButton.onClick.Invoke();
        Assert.True(Engine.Until(() => SceneManager.GetActiveScene().name == SceneConstants.HOME_SCENE));
        RestoreLobbyBalance();
    }

    /// <summary>Other tests read the lobby's balance: the server sets it back after a claim changed it.</summary>
    internal static void RestoreLobbyBalance()
    {
        // 50000 chips and 10 golds are the balance the assertions here start from, such as the
        // 50000 - 1000 + won check after a slot claim.
        JObject chips = new JObject { { "user_chips", new JObject { { "chips", 50000 }, { "golds", 10 } } } };
        Engine.Server.Push(Topic.userUpdatesChannel, "update:user_chips_golds", new JObject { { "success", true }, { "response", chips } });
        Assert.True(Engine.Until(() => MainUpdates.instance.mainModel.userProfile.chips == 50000 && MainUpdates.instance.mainModel.userProfile.golds == 10));
    }

    [Fact]
    public void SlotLeverPullRollsTheReelsAndClaimsTheWinTheyShow()
    {
        SlotMachineManager slot = OpenSlotMachine();
        long chips = MainUpdates.instance.mainModel.userProfile.chips.Value;
        Assert.Equal(chips, slot.slotMachinePanelView.userProfileView.currentChipsCount);
        // The bet starts at 0, as the minimum-bet test shows, so one press of plus gives 1000.
        slot.betView.increaseBetValueButton.onClick.Invoke();
        Assert.Equal(1000, slot.betView.appliedBetValue);

        int mark = Mark();
        AlteRix.Poker.LeverHandler lever = Object.FindObjectOfType<AlteRix.Poker.LeverHandler>();
        // Begin drag, slider to 0 and end drag act as a full pull of the lever.
        lever.OnBeginDrag(null);
        lever.slider.value = 0f;
        lever.OnEndDrag(null);
        Assert.False(slot.isInput);
        Vector3 rolling = slot.slotArray[0].GetComponent<Line>().items[0].transform.localPosition;
        // After 60 frames the reels have moved but no claim is out yet; it only comes once the
        // roll ends.
        Engine.Frames(60);
        Assert.Null(Sent(mark, "slot_machine_v1_3:claim"));
        Assert.NotEqual(rolling, slot.slotArray[0].GetComponent<Line>().items[0].transform.localPosition);
        Engine.Frames(60);
        Assert.True(Engine.Until(() => Sent(mark, "slot_machine_v1_3:claim") != null));

        // The win is the bet times a factor drawn from the table for how many symbols the middle row shows.
        int[] row = slot.slotArray.Select(reel => reel.GetComponent<Line>().items[3].GetTileType()).ToArray();
        int distinct = row.Distinct().Count();
        // The table is chosen by distinct symbols on that row: all alike and symbol 5 gives only
        // 10, all alike otherwise the first table, two distinct the second, three or more the
        // last.
        float[] factors = distinct == 1 && row[0] == 5 ? new[] { 10f }
            : distinct == 1 ? new[] { 2.0f, 2.125f, 2.250f, 2.375f, 2.50f, 2.60f, 2.75f, 3.0f, 3.50f, 4.0f }
            : distinct == 2 ? new[] { 1.05f, 1.10f, 1.125f, 1.15f, 1.20f, 1.25f, 1.50f, 1.55f, 1.60f, 1.65f, 1.70f, 2.05f, 2.10f, 2.15f }
            : new[] { 0.6f, 0.7f, 0.75f, 0.80f, 0.825f, 0.85f, 0.875f, 0.9f, 1.05f, 1.10f, 1.25f, 1.50f, 1.75f };
        JToken claim = Sent(mark, "slot_machine_v1_3:claim")["request"];
        float factor = (float)claim["winning_factor"];
        // The cast truncates toward zero; a factor of 1.25 gives 1250 chips won, so the shown
        // balance must be 50000 - 1000 + 1250 = 50250.
        long won = (long)(1000L * factor);
        Assert.Contains(factor, factors);
        Assert.Equal(1000L, (long)claim["betting_chips"]);
        Assert.Equal(won, (long)claim["total_winning_chips_value"]);

        // The server's balance after the claim is what the machine shows.
        Assert.True(Engine.Until(() => slot.slotMachinePanelView.userProfileView.virtualChipsText.text == "$" + NumberWithSuffix.Format(50000 - 1000 + won)));
        Assert.Equal(50000 - 1000 + won, MainUpdates.instance.mainModel.userProfile.chips);
        BackHome(slot.slotMachinePanelView.exitToLobbyButton);
    }

    [Fact]
    public void SlotSpinUnderTheMinimumBetShowsTheErrorAndSendsNothing()
    {
        SlotMachineManager slot = OpenSlotMachine();
        Assert.Equal(0, slot.betView.appliedBetValue);
        int mark = Mark();

        slot.DoSpin();

        SlotMachineErrorMessagesView error = slot.messagesView.errorMessagesView;
        Assert.Equal("MINIMUM BET", error.headerText.text);
        // Alpha 1 is the error panel fully shown; isInput stays true because no roll started.
        Assert.Equal(1f, error.errorMessageCanvasGroup.alpha);
        Assert.True(slot.isInput);
        Engine.Frames(130);
        Assert.Null(Sent(mark, "slot_machine_v1_3:claim"));
        BackHome(slot.slotMachinePanelView.exitToLobbyButton);
    }

    [Fact]
    public void FortuneWheelSpinClaimsTheValueItLandsOnAndShowsIt()
    {
        Open(() => Object.FindObjectOfType<HomeFortuneWheelButtonView>().fortuneWheelButton.onClick.Invoke(), SceneConstants.FORTUNE_WHEEL_SCENE);
        FortuneWheelPanelView wheel = Object.FindObjectOfType<FortuneWheelPanelView>();
        FortuneWheelManager manager = wheel.fortuneWheelManager;
        Assert.Equal(new long[] { 1000, 2000, 5000, 10000, 20000, 50000 }, manager.bonusValuesArray);
        manager.betView.increaseBetValueButton.onClick.Invoke();
        // The wheel's bet is in golds: one press of plus gives 1, sent as betting_golds, and the
        // shown golds later fall from 10 to 9.
        Assert.Equal(1, manager.betView.appliedBetValue);

        int mark = Mark();
        wheel.spinButton.onClick.Invoke();
        Assert.False(wheel.spinButton.interactable);
        Engine.Frames(110);
        Assert.True(Engine.Until(() => Sent(mark, "fortune_wheel_v1_3:claim") != null));

        JToken claim = Sent(mark, "fortune_wheel_v1_3:claim")["request"];
        long value = (long)claim["winning_chips_value_per_gold"];
        // With a one-gold bet, the claim's per-gold value is also what the result panel shows.
        Assert.Contains(value, manager.bonusValuesArray);
        Assert.Equal(1L, (long)claim["betting_golds"]);
        Text result = manager.messagesView.resultView.resultValueText;
        Assert.True(Engine.Until(() => result.text == "$" + NumberWithAlphabet.Format(value)));
        Assert.True(manager.messagesView.resultView.gameObject.activeSelf);
        Assert.True(Engine.Until(() => wheel.userProfileView.virtualGoldsText.text == "9"));
        BackHome(wheel.exitToLobbyButton);
    }

    /// <summary>Presses "+" until the buy popup shows (at most the given presses).</summary>
    static bool PlusUntilThePacksShow(Button plus, int presses)
    {
        // The loop ends once the popup exists or the presses run out; each press waits up to 0.2
        // seconds for it to appear.
        for (int i = 0; i < presses && Object.FindObjectOfType<NotEnoughAmountToJoinRoomViewPanel>() == null; i++)
        {
            plus.onClick.Invoke();
            Engine.Until(() => Object.FindObjectOfType<NotEnoughAmountToJoinRoomViewPanel>() != null, 0.2f);
        }
        return Object.FindObjectOfType<NotEnoughAmountToJoinRoomViewPanel>() != null;
    }

    [Fact]
    public void TheSlotsDoubleSwitchDoublesTheBetAndPlusPastTheBalanceOffersPacksThereAndAtTheWheel()
    {
        SlotMachineBetView bet = OpenSlotMachine().betView;
        // Clicking the toggle slider's EventTrigger sets it to 2, the doubled mode, so one press
        // of plus then gives 2000 instead of 1000.
        bet.toggleBetSlider.GetComponent<UnityEngine.EventSystems.EventTrigger>().OnPointerClick(null);
        Engine.Frames(10);
        Assert.Equal(2f, bet.toggleBetSlider.value);
        bet.increaseBetValueButton.onClick.Invoke();
        Assert.Equal(2000, bet.appliedBetValue);
        Assert.True(PlusUntilThePacksShow(bet.increaseBetValueButton, 10));
        // Plus stops at the 50000 chip balance, where the pack offer appears instead of a higher
        // bet.
        Assert.Equal(50000, bet.appliedBetValue);
        BackHome(Object.FindObjectOfType<SlotMachinePanelView>().exitToLobbyButton);

        Open(() => Object.FindObjectOfType<HomeFortuneWheelButtonView>().fortuneWheelButton.onClick.Invoke(), SceneConstants.FORTUNE_WHEEL_SCENE);
        FortuneWheelPanelView wheel = Object.FindObjectOfType<FortuneWheelPanelView>();
        Assert.True(PlusUntilThePacksShow(wheel.fortuneWheelManager.betView.increaseBetValueButton, 15));
        Assert.Equal(10, wheel.fortuneWheelManager.betView.appliedBetValue);
        BackHome(wheel.exitToLobbyButton);

        // Below the 1M top, a doubled bet past both stops at the balance.
        FriendsTests.PushChips(900000, 10);
        bet = OpenSlotMachine().betView;
        bet.toggleBetSlider.GetComponent<UnityEngine.EventSystems.EventTrigger>().OnPointerClick(null);
        Engine.Frames(10);
        Assert.True(PlusUntilThePacksShow(bet.increaseBetValueButton, 15));
        Assert.Equal(900000, bet.appliedBetValue);
        // BackHome puts the balance back to 50000 chips and 10 golds after the 900000 push.
        BackHome(Object.FindObjectOfType<SlotMachinePanelView>().exitToLobbyButton);
    }
}
