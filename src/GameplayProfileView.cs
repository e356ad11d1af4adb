/*
 * Shows another player's gameplay profile when a GameplayProfileReply arrives on the server
 * channel. The reply handler only parses the JSON into lastGameplayProfile. Update then creates
 * the profile panel on first use, opens it and clears the field, so each reply opens the panel
 * once. A gameplay timeout flag, or a game-state update with a seated player and a current chair
 * with possible actions, closes the panel if it is active.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class GameplayProfileView : MonoBehaviour
{
    private GameplayUserProfileView gameplayUserProfileView;
    public ServerChannelEventDelegate serverChannelEventDelegate;
    private GameplayProfile lastGameplayProfile;
    private bool isGameplayTimeOut;

    #region - Unity Base Methods

    private void OnEnable()
    {
        serverChannelEventDelegate = new ServerChannelEventDelegate(onUpdate);
        PubSub.Subscribe(PubSubSubscriptionsType.SERVER_CHANNEL_EVENT, serverChannelEventDelegate);
        TableView.onCurrentPlayerGameState += onCurrentPlayerGameStateUpdate;
        TableView.onGameplayTimedout += onGameplayTimedout;
    }

    private void OnDisable()
    {
        PubSub.Unsubscribe(PubSubSubscriptionsType.SERVER_CHANNEL_EVENT, serverChannelEventDelegate);
        TableView.onCurrentPlayerGameState -= onCurrentPlayerGameStateUpdate;
        TableView.onGameplayTimedout -= onGameplayTimedout;
    }

    #endregion
    #region - Event Subscription Update Methods
    private void onUpdate(ServerChannelEvent serverChannelEvent)
    {
        if (serverChannelEvent.eventType == ServerChannelEventType.GameplayProfileReply)
        {
            var data = serverChannelEvent.data as ChannelResponse;
            onGameplayProfile(data);
        }
    }
    #endregion
    #region - Subscribed Event Handlers
    private void Update()
    {
        // Profile data is handed over through this field instead of opening the panel in the reply
        // handler. A second reply before the next frame replaces the first, so only the latest is
        // shown.
        if (lastGameplayProfile != null)
        {
            if (gameplayUserProfileView == null)
            {
                gameplayUserProfileView = RuntimeObjectGenetor.GenerateAndAssignComponent<GameplayUserProfileView>(name: "GameplayUserProfilePanelView", transform);
            }
            gameplayUserProfileView.onEnablePanel(lastGameplayProfile);
            lastGameplayProfile = null;
        }

        // The flag is consumed on the next frame whether or not the panel was open, so a timeout
        // while the panel is closed has no lasting effect.
        if (isGameplayTimeOut)
        {
            if ((gameplayUserProfileView != null) && (gameplayUserProfileView.gameObject.activeInHierarchy))
            {
                gameplayUserProfileView.onDisablePanel();
            }
            isGameplayTimeOut = false;
        }
    }
    #endregion
    #region - Additional Methods

    void onGameplayProfile(ChannelResponse response)
    {
        var data = response.data;
        // A reply whose success field is false is ignored and leaves any pending profile
        // untouched.
        bool success = (bool)data["success"];
        if (success)
        {
            try
            {
                var profile = response.data["response"]["gameplay_profile"].ToString();
                Debug.Log(profile);
                GameplayProfile gameplayProfile = JsonConvert.DeserializeObject<GameplayProfile>(profile);
                this.lastGameplayProfile = gameplayProfile;
            }
            catch (System.Exception e)
            {
                Debug.LogError("Invalid Gameplay Profile JSON: " + e.Message);
            }
        }
    }

    private void onCurrentPlayerGameStateUpdate(SubRoomState state, ChairsRenderingData chairsRenderingData)
    {
        // The panel is closed only when it exists and is active, so no hide tween starts on a
        // closed panel.
        if ((state.myChairIndex != null) && (gameplayUserProfileView != null) && state.currentChair.possibleActions != null && state.currentChair.possibleActions.Count > 0 && gameplayUserProfileView.gameObject.activeInHierarchy == true)
        {
            gameplayUserProfileView.onDisablePanel();
        }
    }

    private void onGameplayTimedout()
    {
        isGameplayTimeOut = true;
    }

    #endregion
}
