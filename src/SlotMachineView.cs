/*
 * Owns the slot panel in a scene. While enabled, it subscribes to pop-up and profile broadcasts
 * and to table game-state events, and it creates the panel on first use. The panel opens on a
 * SLOT_MACHINE pop-up request, or on enable in the SlotMachine scene. During a table game it hides
 * the panel and mutes sound effects while the player's chair has actions, and it restores both
 * when the chair has none or when gameplay times out.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SlotMachineView : MonoBehaviour
{
  public static SlotMachineView instance;

  [SerializeField]
  SlotMachinePanelView slotMachinePanelView = null;
  PopUpDelegate popUpDelegate = null;
  UserProfileDelegate userProfileDelegate = null;
  /// <summary>
  /// Keeps the last non-null profile so a panel created later can be given it.
  /// </summary>
  UserProfile userProfile = null;
  bool isGameplayTimeOut;

  void Awake()
  {
    instance = this;
  }

  void OnEnable()
  {
    GAUpdates.BroadcastScreen("SLOT_MACHINE_SCREEN");
    // The delegates are kept in fields so OnDisable unsubscribes the same instances.
    popUpDelegate = new PopUpDelegate(this.onPopUpRequest);
    PubSub.Subscribe(PubSubSubscriptionsType.POP_UP, popUpDelegate);
    userProfileDelegate = new UserProfileDelegate(this.onUserProfileUpdate);
    PubSub.Subscribe(PubSubSubscriptionsType.USER_PROFILE, userProfileDelegate);
    TableView.onCurrentPlayerGameState += onCurrentPlayerGameStateUpdate;
    TableView.onGameplayTimedout += onGameplayTimedout;

    if (SceneManager.GetActiveScene().name == "SlotMachine")
    {
      enableSlotMachinePanel();
    }
  }

  public bool isEnabled()
  {
    if (slotMachinePanelView == null)
    {
      return false;
    }
    return slotMachinePanelView.gameObject.activeInHierarchy;
  }

  public void showBuyChips()
  {
    slotMachinePanelView.showBuyChips();
  }

  private void OnDisable()
  {
    PubSub.Unsubscribe(PubSubSubscriptionsType.POP_UP, popUpDelegate);
    PubSub.Unsubscribe(PubSubSubscriptionsType.USER_PROFILE, userProfileDelegate);
    TableView.onCurrentPlayerGameState -= onCurrentPlayerGameStateUpdate;
    TableView.onGameplayTimedout -= onGameplayTimedout;
  }

  public void onPopUpRequest(PopUpModel popUpModel)
  {
    if (popUpModel.popUpType == PopUpType.SLOT_MACHINE)
    {
      enableSlotMachinePanel();
    }
  }

  public void onUserProfileUpdate(UserProfile userProfile)
  {
    if (userProfile == null)
    {
      return;
    }
    this.userProfile = userProfile;
    if (slotMachinePanelView != null)
    {
      slotMachinePanelView.onUserProfileUpdate(userProfile);
    }
  }

  public void enableSlotMachinePanel()
  {
    if (slotMachinePanelView == null)
    {
      // Created on first request, by name, under this transform, and filled with any profile
      // already received.
      slotMachinePanelView = RuntimeObjectGenetor.GenerateAndAssignComponent<SlotMachinePanelView>("SlotMachinePanelView", transform);
      if (userProfile != null)
      {
        slotMachinePanelView.onUserProfileUpdate(userProfile);
      }
    }
    slotMachinePanelView.enablePanel();
  }

  void onCurrentPlayerGameStateUpdate(SubRoomState state, ChairsRenderingData chairsRenderingData)
  {
    // Acts only when the player holds a seat and the panel exists.
    if (state.myChairIndex.HasValue && slotMachinePanelView != null)
    {
      // Restoring happens only when alpha is 0, meaning this code hid the panel. A null or empty
      // actions list counts as no actions.
      if (state.currentChair.possibleActions != null && state.currentChair.possibleActions.Count > 0 && slotMachinePanelView.gameObject.activeInHierarchy)
      {
        slotMachinePanelView.onSetCanvasGroup(false);
        SFXController.instance.audioSource.enabled = false;
      }
      else if (state.currentChair.possibleActions == null && slotMachinePanelView.gameObject.activeInHierarchy && slotMachinePanelView.canvasGroup.alpha == 0)
      {
        slotMachinePanelView.onSetCanvasGroup(true);
        SFXController.instance.audioSource.enabled = true;
      }
      else if (state.currentChair.possibleActions != null && state.currentChair.possibleActions.Count == 0 && slotMachinePanelView.gameObject.activeInHierarchy && slotMachinePanelView.canvasGroup.alpha == 0)
      {
        slotMachinePanelView.onSetCanvasGroup(true);
        SFXController.instance.audioSource.enabled = true;
      }
    }
  }

  void onGameplayTimedout()
  {
    // The timeout event only sets a flag; Update restores the panel and sound on the next frame.
    isGameplayTimeOut = true;
  }

  private void Update()
  {
    if (isGameplayTimeOut)
    {
      if (slotMachinePanelView != null && slotMachinePanelView.gameObject.activeInHierarchy)
      {
        slotMachinePanelView.onSetCanvasGroup(true);
        SFXController.instance.audioSource.enabled = true;
      }
      isGameplayTimeOut = false;
    }
  }
}
