/*
 * Runs a three-reel slot spin. Init lays out the reel tiles, DoSpin checks the minimum bet and
 * starts one roll coroutine per reel, and after a fixed delay the tile at index 3 of each reel is
 * compared to choose a payout multiplier. The payout goes to the server through a claim API whose
 * callbacks only set the isSlotSuccess or isSlotError flag. Update polls those flags each frame,
 * shows the result and schedules resetSlot. isInput is false from the roll until resetSlot, and
 * Update copies it to the close and bet buttons every frame.
 */
using DG.Tweening;
using Newtonsoft.Json.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class SlotMachineManager : MonoBehaviour
{
  /// <summary>
  /// Assigned in Awake, so it refers to whichever instance woke last.
  /// </summary>
  public static SlotMachineManager Instance = null;
  /// <summary>
  /// x is the horizontal gap between reels and y is the height every reel is raised by in
  /// InitArena.
  /// </summary>
  public Vector3 cellSize = new Vector3(1.6f, 1.4f, 1f);
  [HideInInspector]
  public bool isInput = true;
  /// <summary>
  /// Reel i takes entries i*totalCell through i*totalCell+totalCell-1, so reel 2 uses indices 20 to
  /// 29.
  /// </summary>
  public GameObject[] itemPrefabPool;
  /// <summary>
  /// InitArena stores each entry in lineList, which holds totalLine (3) slots, and DoRoll reads the
  /// first three entries.
  /// </summary>
  public Transform[] slotArray;
  public Vector3 cellScale;

  private Line[] lineList;
  private int totalLine = 3;
  private int totalCell = 10;
  private int totalSymbols = 10;

  private bool isSlotSuccess;
  private bool isSlotError;

  private long winningChips;
  public SlotMachinePanelView slotMachinePanelView;
  public SlotMachineBetView betView;
  public SlotMachineMessageView messagesView;

  // Methods

  void Awake()
  {
    Instance = this;
  }

  private void Update()
  {
    slotMachinePanelView.closeButton.closeButton.interactable = isInput;
    betView.setButtonInteraction(isInput);

    // The claim callbacks only set these flags, so the result is drawn here on a later frame;
    // clearing the flag makes it show once per claim.
    if (isSlotSuccess)
    {
      messagesView.onRenderTotalWinnings(winningChips);
      messagesView.onShowDynamicMessage(SlotMachineDynamicMessageView.SlotMachineMessageType.CURRENT_WINNING_MESSAGE, winningChips);
      // Invoke by name runs resetSlot 3 seconds later, which re-enables input.
      Invoke("resetSlot", 3);
      isSlotSuccess = false;
    }

    if (isSlotError)
    {
      messagesView.onShowDynamicMessage(SlotMachineDynamicMessageView.SlotMachineMessageType.WIN_UPTO_MESSAGE, 0);
      Invoke("resetSlot", 3);
      isSlotError = false;
    }
  }




  /// <summary>
  /// Waits dTime seconds of scaled game time, then runs callback once.
  /// </summary>
  IEnumerator DelayAction(float dTime, System.Action callback)
  {
    yield return new WaitForSeconds(dTime);
    callback();
  }

  /// <summary>
  /// Runs count passes dTime apart: callback1 while more than one pass remains, callback3 on the
  /// last pass, and callback2 after the second-to-last. With count 3: pass 1 calls callback1, pass
  /// 2 calls callback1 then callback2, pass 3 calls callback3. A count of 1 or less runs only
  /// callback3.
  /// </summary>
  IEnumerator RepeatAction(float dTime, int count, System.Action callback1, System.Action callback2, System.Action callback3)
  {
    if (count > 1)
      callback1();
    else
      callback3();

    count--;
    if (count > 0)
    {
      if (count == 1)
        callback2();
      yield return new WaitForSeconds(dTime);
      // Each further pass starts as a new coroutine instead of being yielded, so this coroutine
      // ends after a single wait.
      StartCoroutine(RepeatAction(dTime, count, callback1, callback2, callback3));
    }
  }
  /// <summary>
  /// Called by the panel each time it is enabled, so the reels are re-laid and get new random
  /// symbols every time.
  /// </summary>
  public void Init(SlotMachineUserProfileView userProfileView)
  {
    InitArena();
    betView.renderBetView(userProfileView, messagesView);
    messagesView.onShowDynamicMessage(SlotMachineDynamicMessageView.SlotMachineMessageType.WIN_UPTO_MESSAGE, 0);
  }

  void InitArena()
  {
    lineList = new Line[totalLine];
    for (int i = 0; i < slotArray.Length; i++)
    {
      // 롤링 라인 스크립트 연결
      var line_script = slotArray[i].GetComponent<Line>();
      line_script.idx = i;
      // 초기 위치 설정
      slotArray[i].localPosition = (i - 1) * cellSize.x * Vector3.right + Vector3.up * cellSize.y;
      // 롤링 라인에 포함된 Cell 설정
      line_script.items = new Tile[totalCell];
      for (int j = 0; j < totalCell; j++)
      {
        // Get
        int idx = i * totalCell + j;
        var g_cell = itemPrefabPool[idx];
        var cell_script = g_cell.GetComponent<Tile>();
        // The int overload of Random.Range excludes its upper bound, so the type is 0 to 9 and the
        // modulo leaves it unchanged.
        cell_script.SetTileType(Random.Range(0, totalSymbols) % totalSymbols);
        // 롤링 라인 포함
        cell_script.lineScript = line_script;
        line_script.items[j] = cell_script;
        cell_script.idx = j;

        // 초기 위치 설정
        g_cell.transform.parent = slotArray[i];
        // Tiles stack upward from the reel origin, one height apart, with index 0 lowest.
        g_cell.transform.localPosition = Vector3.up * j * cell_script.height;
        g_cell.transform.localScale = cellScale;
        g_cell.transform.localRotation = Quaternion.identity;
      }
      // 라인 포함
      line_script.idx = i;
      lineList[i] = line_script;
    }
  }

  public void DoSpin()
  {
    CheckForAppliedBetValue();
  }

  private void CheckForAppliedBetValue()
  {
    // A bet below 1000 only shows an error and plays a sound; no roll starts.
    if (betView.appliedBetValue >= 1000)
    {
      DoRoll();
      betView.previousBetValue = betView.appliedBetValue;
      messagesView.onShowDynamicMessage(SlotMachineDynamicMessageView.SlotMachineMessageType.CURRENT_BET_MESSAGE, betView.appliedBetValue);
      EffectsUpdates.BroadcastSlotMachineWheelSpin();
    }
    else
    {
      messagesView.onShowErrorMessage(SlotMachineErrorMessagesView.ErrorMessageType.MIN_BET_MESSAGE);
      EffectsUpdates.BroadcastErrorSound();
    }
  }

  void DoRoll()
  {
    isInput = false;

    for (int i = 0; i < totalLine; i++)
    {
      Line line = slotArray[i].GetComponent<Line>();
      // Reel i rolls 80 + 3i steps (80, 83, 86), so the reels stop left to right. Every step calls
      // RollCells(true) except the last, which calls RollCells(false).
      StartCoroutine(RepeatAction(Tile.rollStepDuration, 80 + (i * 3),
      () => { line.RollCells(true); },
      () => { },
      () => { line.RollCells(false); }));
    }

    // Results are read after a fixed 5.7 seconds, not on a signal from the reels, so this value is
    // tied to the longest reel's 86 steps of Tile.rollStepDuration.
    StartCoroutine(DelayAction(5.7f, () =>
    {
      FindMatchingSlots();
    }));
  }

  void FindMatchingSlots()
  {
    List<int> tileTypes = new List<int>();

    for (int i = 0; i < lineList.Length; i++)
    {
      // Index 3 of each reel's items is the tile compared across reels.
      Tile tile = lineList[i].items[3];
      tileTypes.Add(tile.GetTileType());
    }

    // With three reels, 1 means all match, 2 means one pair and 3 means all differ.
    int uniqueItems = tileTypes.Select(x => x).Distinct().Count();
    bool isJackpot = false;
    // A jackpot needs all three tiles to be type 5.
    if (uniqueItems == 1 && tileTypes.Contains(5))
    {
      isJackpot = true;
    }

    GiveBonus(uniqueItems, isJackpot);
  }

  /// <summary>
  /// Picks a multiplier by match count and truncates bet times multiplier to long. For example, a
  /// pair with factor 1.25 on a 1000 bet gives 1250 chips.
  /// </summary>
  private void GiveBonus(int uniqueItems, bool isJackpot)
  {
    // The integer range gives 0 to 999, which is stored as a float.
    float probability = Random.Range(0, 1000);
    long wonChips = 0;
    float winningFactorValue = 0;
    float[] progressionValues = new float[] { };

    if(isJackpot)
    {
      // The jackpot is a fixed 10x, so a 1000 bet wins 10000.
      winningFactorValue = 10;
      wonChips = (long)(betView.appliedBetValue * winningFactorValue);
      winningChips = wonChips;
      sendChipsToServer(wonChips, betView.appliedBetValue, winningFactorValue);
      return;
    }

    if (uniqueItems == 1)
    {
      progressionValues = new float[] { 2.0f, 2.125f, 2.250f, 2.375f, 2.50f, 2.60f, 2.75f, 3.0f, 3.50f, 4.0f };
      winningFactorValue = progressionValues[Random.Range(0, progressionValues.Length)];
      wonChips = (long)(betView.appliedBetValue * winningFactorValue);
    }
    else if (uniqueItems == 2)
    {
      progressionValues = new float[] { 1.05f, 1.10f, 1.125f, 1.15f, 1.20f, 1.25f, 1.50f, 1.55f, 1.60f, 1.65f, 1.70f, 2.05f, 2.10f, 2.15f };
      winningFactorValue = progressionValues[Random.Range(0, progressionValues.Length)];
      wonChips = (long)(betView.appliedBetValue * winningFactorValue);
    }
    else if (uniqueItems == 3)
    {
      // A draw of 200 or more (800 of the 1000 values) uses the 0.6 to 1.10 table; below 200 uses
      // the 1.25 to 1.75 table. Every value from 0 to 999 lands in one of the two.
      if (probability >= 200 && probability <= 1000)
        progressionValues = new float[] { 0.6f, 0.7f, 0.75f, 0.80f, 0.825f, 0.85f, 0.875f, 0.9f, 1.05f, 1.10f };
      else if (probability < 200)
        progressionValues = new float[] { 1.25f, 1.50f, 1.75f };

      winningFactorValue = progressionValues[Random.Range(0, progressionValues.Length)];
      wonChips = (long)(betView.appliedBetValue * winningFactorValue);
    }
    winningChips = wonChips;
    sendChipsToServer(wonChips, betView.appliedBetValue, winningFactorValue);
  }


  /// <summary>
  /// Shows the loading message and sends the claim. The reply arrives later through one of the
  /// three callbacks, while the analytics event and the bet reset happen immediately.
  /// </summary>
  void sendChipsToServer(long winningChips, long bettingChips, float winningFactor)
  {
    Debug.Log("Chips to Send: " + winningChips);
    ProgressLoadingUpdates.BroadcastShowMessage();
    new SlotBonusClaimApi().sendSlotBonusClaimEvent(BonusChannel.claimSlotBonusChips(winningChips, bettingChips, winningFactor), onSlotBonusClaimSuccess, onSlotBonusClaimError, onSlotBonusClaimTimeout);
    GAUpdates.BroadcastSlotMachineWon((long)(winningChips * winningFactor), bettingChips);
    betView.resetAppliedBedValue();
  }

  /// <summary>
  /// Clears the round and re-enables input. CancelInvoke drops any resetSlot still pending, so a
  /// second queued reset does not fire afterward.
  /// </summary>
  void resetSlot()
  {
    messagesView.onShowDynamicMessage(SlotMachineDynamicMessageView.SlotMachineMessageType.WIN_UPTO_MESSAGE, 0);
    isInput = true;
    winningChips = 0;
    betView.setButtonInteraction(true);
    CancelInvoke("resetSlot");
  }

  /// <summary>
  /// The response's "success" value chooses which flag Update acts on.
  /// </summary>
  public void onSlotBonusClaimSuccess(ChannelResponse response)
  {
    ProgressLoadingUpdates.BroadcastHideMessage();
    JObject data = response.data;
    if ((bool)data["success"])
    {
      isSlotSuccess = true;
      isSlotError = false;
      BonusSnackbarModel bonusSnackbarModel = new BonusSnackbarModel(BonusSnackbarType.SLOT_MACHINE_CHIPS);
      BonusUpdates.BroadcastBonusReceivedSnackbarMessage(bonusSnackbarModel);
    }
    else
    {
      isSlotSuccess = false;
      isSlotError = true;
      BonusUpdates.BroadcastUnknownErrorSnackbarMessage();
    }
  }

  /// <summary>
  /// Errors and timeouts are handled the same way: set the error flag, hide the loading message and
  /// show the unknown-error snackbar.
  /// </summary>
  public void onSlotBonusClaimError(ChannelResponse response)
  {
    Debug.LogError("Slot Bonus Claim Error: " + response.data.ToString());
    isSlotSuccess = false;
    isSlotError = true;
    ProgressLoadingUpdates.BroadcastHideMessage();
    BonusUpdates.BroadcastUnknownErrorSnackbarMessage();
  }

  public void onSlotBonusClaimTimeout(ChannelResponse response)
  {
    Debug.Log("Slot Bonus Claim Timeout: " + response.data.ToString());
    isSlotSuccess = false;
    isSlotError = true;
    ProgressLoadingUpdates.BroadcastHideMessage();
    BonusUpdates.BroadcastUnknownErrorSnackbarMessage();
  }

}
