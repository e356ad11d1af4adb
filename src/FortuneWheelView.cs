/*
 * Owns the fortune-wheel panel, which it creates on first need, and forwards pop-up requests,
 * profile updates and table events to it. While enabled it subscribes to the PubSub pop-up and
 * profile channels and to TableView's static events. OnDisable removes the same delegate
 * instances. The panel is created under this transform and primed with the last cached profile.
 * During table play, the panel's canvas group and the SFX audio source are turned off while the
 * seated player has actions pending, and back on when none are pending or after a gameplay
 * timeout.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class FortuneWheelView : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so if several exist the last one awakened is the one held here.
    /// </summary>
    public static FortuneWheelView instance;
    [SerializeField]
    private FortuneWheelPanelView fortuneWheelPanelView;
    /// <summary>
    /// Kept in fields so OnDisable unsubscribes exactly the instances OnEnable subscribed.
    /// </summary>
    PopUpDelegate popUpDelegate;
    UserProfileDelegate userProfileDelegate;
    /// <summary>
    /// Last non-null profile, used to prime a panel created after the update arrived.
    /// </summary>
    UserProfile userProfile;
    /// <summary>
    /// Set by the timeout event and consumed once by the next Update.
    /// </summary>
    bool isGameplayTimeOut;

    void Awake()
    {
        instance = this;
      
    }

    void OnEnable()
    {
        GAUpdates.BroadcastScreen("FORTUNE_WHEEL_SCREEN");
        popUpDelegate = new PopUpDelegate(onPopUpRequest);
        PubSub.Subscribe(PubSubSubscriptionsType.POP_UP, popUpDelegate);
        userProfileDelegate = new UserProfileDelegate(onUserProfileUpdate);
        PubSub.Subscribe(PubSubSubscriptionsType.USER_PROFILE, userProfileDelegate);
        TableView.onCurrentPlayerGameState += onCurrentPlayerGameStateUpdate;
        TableView.onGameplayTimedout += onGameplayTimedout;

        // In the dedicated scene the panel opens at once; elsewhere it waits for a FORTUNE_WHEEL
        // pop-up request.
        if (SceneManager.GetActiveScene().name == "FortuneWheel")
        {
            enableFortuneWheelPanel();
        }
    }

    void OnDisable()
    {
        PubSub.Unsubscribe(PubSubSubscriptionsType.POP_UP, popUpDelegate);
        PubSub.Unsubscribe(PubSubSubscriptionsType.USER_PROFILE, userProfileDelegate);
        TableView.onCurrentPlayerGameState -= onCurrentPlayerGameStateUpdate;
        TableView.onGameplayTimedout -= onGameplayTimedout;
    }

    public bool isEnabled()
    {
        // Before the panel exists this reports false instead of touching a null reference.
        if (fortuneWheelPanelView == null)
        {
            return false;
        }
        return fortuneWheelPanelView.gameObject.activeInHierarchy;
    }

    public void showBuyChips()
    {
        fortuneWheelPanelView.showBuyChips();
    }

    public void onPopUpRequest(PopUpModel popUpModel)
    {
        if (popUpModel.popUpType == PopUpType.FORTUNE_WHEEL)
        {
            enableFortuneWheelPanel();
        }
    }

    public void onUserProfileUpdate(UserProfile userProfile)
    {
        // Null updates are ignored, so the cached profile and the panel keep the previous data.
        if (userProfile == null)
        {
            return;
        }
        this.userProfile = userProfile;
        if (fortuneWheelPanelView != null)
        {
            fortuneWheelPanelView.onUserProfileUpdate(userProfile);
        }
        
    }

    public void enableFortuneWheelPanel()
    {
        if (fortuneWheelPanelView == null)
        {
            // Created only on the first request; later calls reuse this instance and only
            // re-enable it.
            fortuneWheelPanelView = RuntimeObjectGenetor.GenerateAndAssignComponent<FortuneWheelPanelView>("FortuneWheelPanelView", transform);
            if (userProfile != null)
            {
                fortuneWheelPanelView.onUserProfileUpdate(userProfile);
            }
        }
        fortuneWheelPanelView.enablePanel();
    }

    void onCurrentPlayerGameStateUpdate(SubRoomState state, ChairsRenderingData chairsRenderingData)
    {
        // Only reacts when the local player has a seat; spectator states leave the panel alone.
        if (state.myChairIndex.HasValue)
        {
            if(fortuneWheelPanelView != null)
            {
                // Hides the panel while the current chair has at least one action, e.g. two
                // possible actions. It is shown again when actions become null or empty, but only
                // if alpha is 0, meaning it was hidden by the first branch.
                if (state.currentChair.possibleActions != null && state.currentChair.possibleActions.Count > 0 && fortuneWheelPanelView.gameObject.activeInHierarchy)
                {
                    fortuneWheelPanelView.onSetCanvasGroup(false);
                    SFXController.instance.audioSource.enabled = false;
                }
                else if (state.currentChair.possibleActions == null && fortuneWheelPanelView.gameObject.activeInHierarchy && fortuneWheelPanelView.canvasGroup.alpha == 0)
                {
                    fortuneWheelPanelView.onSetCanvasGroup(true);
                    SFXController.instance.audioSource.enabled = true;
                }
                else if(state.currentChair.possibleActions != null && state.currentChair.possibleActions.Count == 0 && fortuneWheelPanelView.gameObject.activeInHierarchy && fortuneWheelPanelView.canvasGroup.alpha == 0)
                {
                    fortuneWheelPanelView.onSetCanvasGroup(true);
                    SFXController.instance.audioSource.enabled = true;
                }
            }
            
        }
    }

    void onGameplayTimedout()
    {
        // Only records the timeout; Update shows the panel again and clears the flag on the next
        // frame.
        isGameplayTimeOut = true;
    }

    void Update()
    {
        if (isGameplayTimeOut)
        {
            // The flag is cleared even when there is no active panel, so a later panel is not
            // affected by an old timeout.
            if (fortuneWheelPanelView != null && fortuneWheelPanelView.gameObject.activeInHierarchy)
            {
                fortuneWheelPanelView.onSetCanvasGroup(true);
                SFXController.instance.audioSource.enabled = true;
            }
            isGameplayTimeOut = false;
        }
    }
}
