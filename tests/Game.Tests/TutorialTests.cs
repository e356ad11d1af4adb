using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class TutorialTests
{
    static void Click(Button button) { button.OnPointerClick(null); }

    static bool Offered(Button button) { return button.gameObject.activeInHierarchy && button.interactable; }

    /// <summary>Steps game time (0.05 s a frame) until the handler shows the page of that type.</summary>
    static bool Reach(GameplayTutorialHandler handler, string type)
    {
        for (int i = 0; i < 600 && (handler.currentTutorialEntity == null || handler.currentTutorialEntity.tutorialType != type); i++) Engine.Frames(1);
        return handler.currentTutorialEntity != null && handler.currentTutorialEntity.tutorialType == type;
    }

    /// <summary>Home is back once its lobby view shows the player again, as the other tests find it.</summary>
    static bool HomeSettled()
    {
        return Engine.Until(() => SceneManager.GetActiveScene().name == SceneConstants.HOME_SCENE
            && Object.FindObjectOfType<HomeView>() != null && Object.FindObjectOfType<HomeView>().lobbyUserProfile.aliasNameText.text != "");
    }

    [Fact]
    public void TryPokerWalksAHandFromTheFirstSpeechThroughTheAskedActionsToRetryAndSkipsHome()
    {
        Engine.Boot();
        Click(Object.FindObjectOfType<TryPokerButtonView>().tryPokerButton);
        Assert.True(Engine.Until(() => SceneManager.GetActiveScene().name == SceneConstants.GAMEPLAY_TUTORIAL_SCENE));
        Engine.Frames(1);
        GameplayTutorialHandler handler = Object.FindObjectOfType<GameplayTutorialHandler>();
        Assert.Equal("intro", handler.currentTutorialEntity.tutorialType);
        Assert.StartsWith("Hi, I'm your dealer!", handler.speechBubble.speechBubbleText.text);

        Engine.Frames(30);
        Assert.Equal(6, GameplayTutorialTableUpdates.instance.tableView.chairsView.chairViewList.Count);
        Assert.Contains("$150", Object.FindObjectOfType<PotValueView>().potValueView.text);

        PossibleActionsView actions = Object.FindObjectOfType<PossibleActionsView>();
        GameplayTutorialRoundHandler rounds = handler.gameplayTutorialRoundHandler;
        Assert.True(Reach(handler, "preflop"));
        Engine.Frames(30);
        Assert.Equal(Vector3.one * 1.2f, rounds.roundsListTr[0].localScale);
        Assert.Equal(0.5f, rounds.roundsListCanvasGroup[1].alpha);
        Assert.True(Offered(actions.call.callButton));
        Assert.False(Offered(actions.fold.foldButton));
        Click(actions.fold.foldButton);
        Engine.Frames(10);
        Assert.Equal("preflop", handler.currentTutorialEntity.tutorialType);
        Assert.True(Offered(actions.call.callButton));
        Click(actions.call.callButton);

        foreach (string round in new[] { "flop", "turn", "river" })
        {
            Assert.True(Reach(handler, round));
            Engine.Frames(30);
            Assert.True(Offered(actions.check.checkButton));
            Assert.False(Offered(actions.call.callButton));
            Click(actions.check.checkButton);
        }

        Assert.True(Reach(handler, "showdown"));
        Assert.False(handler.retryButton.gameObject.activeSelf);
        Engine.Frames(80);
        Assert.True(handler.retryButton.gameObject.activeSelf);
        Click(handler.retryButton);
        Engine.Frames(2);
        handler = Object.FindObjectOfType<GameplayTutorialHandler>();
        Assert.Equal("intro", handler.currentTutorialEntity.tutorialType);

        Click(handler.skipButton);
        Assert.True(HomeSettled());
    }

    /// <summary>What of the tour is on screen: the girl, the hand, the skip button and the speech bubble.</summary>
    static bool[] OnScreen(TutorialHandlers items)
    {
        return new[] { items.girlRectTr.gameObject, items.handRectTr.gameObject, items.skipButton.gameObject, items.speechBubble.speechBubble }.Select(o => o.activeInHierarchy).ToArray();
    }

    /// <summary>
    /// Loads Home with that page saved. The old Home's tour runs in the frame the load is asked in and may save its own
    /// page then, so the page is saved once the new scene is built, before its Start reads it.
    /// </summary>
    static TutorialHandlers LoadHomeAt(TutorialPageEventType page)
    {
        SceneManager.LoadScene(SceneConstants.HOME_SCENE);
        Engine.Frames(1);
        PlayerPrefs.SetInt("Tutorial Page Type", (int)page);
        Engine.Frames(1);
        return Object.FindObjectOfType<TutorialHandlers>();
    }

    [Fact]
    public void TheHomeTourResumesAtTheSavedPageMovesOnAfterEachSpeechSkipHidesItForGoodAndTheLastPageShowsNothing()
    {
        Engine.Boot();
        TutorialHandlers items = LoadHomeAt(TutorialPageEventType.INVITE_FRIEND);
        Assert.Equal("Invite your friends to play with you.", items.speechBubble.speechBubbleText.text);
        Assert.Equal("INVITE_FRIEND", items.handRectTr.parent.parent.name);

        Engine.Frames(70);
        Assert.Equal("Your messages and rewards wait for you here.", items.speechBubble.speechBubbleText.text);
        Assert.Equal("MESSAGE_CENTRE", items.girlRectTr.parent.parent.name);
        Assert.Null(GameObject.Find("INVITE_FRIEND"));
        Assert.Equal((int)TutorialPageEventType.MESSAGE_CENTRE, PlayerPrefs.GetInt("Tutorial Page Type"));

        Click(items.skipButton);
        Assert.Null(GameObject.Find("MESSAGE_CENTRE"));
        Assert.False(items.speechBubble.speechBubble.activeSelf);
        Assert.Null(Object.FindObjectOfType<TutorialPages>());
        // The page's speech had ended, so the next page was due: it comes on under the hidden tour.
        Engine.Frames(70);
        Assert.Equal(new bool[4], OnScreen(items));

        items = LoadHomeAt(TutorialPageEventType.QUICKPLAY_CASH);
        Assert.Equal(new[] { true, true, true, true }, OnScreen(items));
        Engine.Frames(70);
        Assert.Equal(TutorialPageEventType.TUTORIAL_DONE, Object.FindObjectOfType<HomeTutorialModeHandler>().previousPageType);
        Assert.Equal(new bool[4], OnScreen(items));
        Assert.True(HomeSettled());
    }
}
