/*
 * Plays the cash-game lobby's room selector and quick-play buttons into gameplay and checks the
 * room model the game picks, or the chip-pack offer it shows when the room cannot be afforded.
 * OpenCashGames opens the selector and waits for its resting state; ToggleSpeed and the buy-in
 * slider move the selection, RoomName reads it and Play presses its button. Tests that reach a
 * table leave through GameplayTests' exit, and the one that stays in the lobby returns to Home by
 * a scene load.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;

public class LobbyTests
{
    static LobbyRoomsSelectorView OpenCashGames()
    {
        Engine.Boot();
        MainModel model = MainUpdates.instance.mainModel;
        // The selector needs the IAPs, the cash games and the chips before it opens.
        Assert.True(Engine.Until(() => model.iapsModel != null && model.gamesModel.cashGames != null && model.userProfile.chips != null));
        Object.FindObjectOfType<LobbyCashGamesButtonListener>().lobbyCashGamesButton.onClick.Invoke();
        LobbyRoomsSelectorView selector = Object.FindObjectOfType<LobbyRoomsSelectorView>();
        // The speed toggle settles at 1, the normal tables, once its tween is over.
        Assert.True(Engine.Until(() => selector.tableSpeedSlider.value == 1f && RoomName() == "BEGINNER"));
        return selector;
    }

    /// <summary>Taps the speed toggle and waits until it settles at the value, showing that room first.</summary>
    static void ToggleSpeed(LobbyRoomsSelectorView selector, float value, string room)
    {
        // OnPointerClick is called directly with null event data, so the trigger's handlers run as
        // if the toggle had been tapped.
        selector.tableSpeedSlider.GetComponent<EventTrigger>().OnPointerClick(null);
        Assert.True(Engine.Until(() => selector.tableSpeedSlider.value == value && RoomName() == room));
    }

    static string RoomName()
    {
        return Object.FindObjectOfType<LobbySelectedRoomInfoView>().roomNameText.text;
    }

    static void Play()
    {
        Object.FindObjectOfType<LobbySelectedRoomInfoView>().roomButton.onClick.Invoke();
    }

    /// <summary>
    /// Leaves the cash table as a player does, by its exit to the lobby, once it has taken its join (the hand's actions
    /// show): a table left by a bare scene load stays joined, and its frames would still reach the next table.
    /// </summary>
    static void LeaveTheTable()
    {
        GameplayTests.SeatedWithActions();
        GameplayTests.ExitToLobby();
    }

    static void BackToHome()
    {
        LobbyViewPanelController left = Object.FindObjectOfType<LobbyViewPanelController>();
        SceneManager.LoadScene(SceneConstants.HOME_SCENE);
        // The old controller may still be found until the loaded scene replaces it, so the wait is
        // for a different instance.
        Assert.True(Engine.Until(() => Object.FindObjectOfType<LobbyViewPanelController>() != null && Object.FindObjectOfType<LobbyViewPanelController>() != left));
    }

    [Fact]
    public void ARoomPickedWithTheSpeedToggleAndBuyInSelectorIsPlayedInGameplay()
    {
        LobbyRoomsSelectorView selector = OpenCashGames();

        ToggleSpeed(selector, 0f, "BEGINNER FAST");
        ToggleSpeed(selector, 1f, "BEGINNER");
        // Moving the buy-in slider to its end selects the top room, which is PRO on the normal
        // tables and VIP FAST on the fast ones.
        selector.lobbyRoomSelectorSliderView.value = 1f;
        Assert.Equal("PRO", RoomName());
        Play();

        Assert.True(Engine.Until(() => SceneManager.GetActiveScene().name == SceneConstants.GAMEPLAY_SCENE));
        SelectedRoomModel room = MainUpdates.instance.mainModel.selectedRoomModel;
        Assert.Equal("r5", room.getRoomId());
        // A room picked in the lobby has no sub-room, unlike the friend's room s1 in the
        // buddy-list test.
        Assert.Null(room.getSubRoomId());
        Assert.Equal(6, room.getMaxPlayerCount());
        // PRO needs a 20000 minimum buy-in and seats 6.
        Assert.Equal(20000L, room.getMinBuyIn());
        Assert.Equal(SelectedRoomType.CASH_GAME, room.getRoomType());
        LeaveTheTable();
    }

    [Fact]
    public void ARoomAboveThePlayersChipsOffersChipPacksInsteadOfPlaying()
    {
        LobbyRoomsSelectorView selector = OpenCashGames();
        SelectedRoomModel before = MainUpdates.instance.mainModel.selectedRoomModel;

        ToggleSpeed(selector, 0f, "BEGINNER FAST");
        selector.lobbyRoomSelectorSliderView.value = 1f;
        Assert.Equal("VIP FAST", RoomName());
        Play();

        Assert.True(Engine.Until(() => Object.FindObjectOfType<NotEnoughAmountToJoinRoomViewPanel>() != null));
        NotEnoughAmountToJoinRoomViewPanel panel = Object.FindObjectOfType<NotEnoughAmountToJoinRoomViewPanel>();
        Assert.Equal("OUT OF CHIPS?", panel.headerText.text);
        string[] offered = panel.notEnoughChipsToJoinRoomViewWindow.notEnoughChipsToJoinRoomIAPItemsView
            .Where(item => item.gameObject.activeSelf).Select(item => item.chipsorGoldCountText.text).ToArray();
        // Only the active pack items count, and one of them must offer 5,000,000 chips.
        Assert.Contains("$5,000,000", offered);
        // Closed, the panel comes again with the next try.
        panel.closeButton.closeButton.onClick.Invoke();
        Assert.True(Engine.Until(() => !panel.gameObject.activeSelf));
        Play();
        Assert.True(Engine.Until(() => panel.gameObject.activeSelf));
        // 30 frames of 0.05 s each step 1.5 s of game time, which is long enough to show that no
        // scene change follows the offer.
        Engine.Frames(30);
        // The game stays on Home, where the lobby selector lives.
        Assert.Equal(SceneConstants.HOME_SCENE, SceneManager.GetActiveScene().name);
        // Assert.Same checks that the same model object is still in place, so the refused room
        // never replaced the earlier selection.
        Assert.Same(before, MainUpdates.instance.mainModel.selectedRoomModel);
        BackToHome();
    }

    [Fact]
    public void QuickPlayGoesToGameplayWithTheRoomTheServerSent()
    {
        Engine.Boot();
        Assert.True(Engine.Until(() => MainUpdates.instance.mainModel.gamesModel.cashGames != null && MainUpdates.instance.mainModel.userProfile.chips != null));
        Object.FindObjectOfType<LobbyCashGamesButtonListener>().cashGameQuickGameButton.onClick.Invoke();

        Assert.True(Engine.Until(() => SceneManager.GetActiveScene().name == SceneConstants.GAMEPLAY_SCENE));
        SelectedRoomModel room = MainUpdates.instance.mainModel.selectedRoomModel;
        Assert.Equal("r1", room.getRoomId());
        Assert.Equal(SelectedRoomType.CASH_GAME, room.getRoomType());
        LeaveTheTable();

        // The same lobby also has a tournament quick-play button; the server's tournament tr2
        // needs a 5000 buy-in.
        Object.FindObjectOfType<LobbyTournamentsButtonListener>().TournamentQuickGameButton.onClick.Invoke();

        Assert.True(Engine.Until(() => SceneManager.GetActiveScene().name == SceneConstants.GAMEPLAY_SCENE));
        room = MainUpdates.instance.mainModel.selectedRoomModel;
        Assert.Equal("tr2", room.getRoomId());
        Assert.Equal(5000L, room.getMinBuyIn());
        Assert.Equal(SelectedRoomType.TOURNAMENT, room.getRoomType());
        // The quick tournament is over as it is joined: the player's win shows.
        Assert.True(Engine.Until(() => Object.FindObjectOfType<UserGameWonPanelView>() != null));
        GameplayTests.ExitToLobby();
    }
}
