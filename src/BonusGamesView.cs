/*
 * Shows a bonus panel that slides in from startPosition to endPosition when the local player's
 * chair is "waiting" or "folded". Once it is in, the panel alternates between the slot-machine and
 * fortune-wheel buttons by cross-fading their CanvasGroups every few seconds. TableView state
 * events decide when it appears, and the selection toggle lets the user slide it in or out. All
 * slide and fade tweens share the single sequence seq, which is killed before each new tween, so
 * only one runs at a time. onBonusItemExitComplete is the common reset: it snaps the panel back,
 * restores the slot-machine-visible canvas state and cancels every pending Invoke.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class BonusGamesView : MonoBehaviour
{
    public RectTransform bonusItemRectTr;
    public Button slotMachineButton;
    public Button fortuneWheelButton;
    public Transform selectIconTr;
    public Toggle selectionToggle;
    public AdditionalActionView additionalActionView;

    /// <summary>
    /// The Vector3 literals convert implicitly to Vector2, dropping z; startPosition is the hidden
    /// anchored position and endPosition the shown one.
    /// </summary>
    Vector2 startPosition = new Vector3(195f, 90f);
    Vector2 endPosition = new Vector3(-256f, 90f);

    Sequence seq;

    [HideInInspector]
    public bool isSequencePlaying;

    [HideInInspector]
    public bool isBonusItemHided;

    /// <summary>
    /// Set by the timeout event and consumed in Update, so the reset runs on the next frame rather
    /// than inside the event handler.
    /// </summary>
    bool isGameplayTimeout;

    CanvasGroup slotMachineCanvasGroup
    {
        get { return slotMachineButton.GetComponent<CanvasGroup>(); }
    }

    CanvasGroup fortuneWheelCanvasGroup
    {
        get { return fortuneWheelButton.GetComponent<CanvasGroup>(); }
    }

    void Awake()
    {
        addButtonListeners();

        //Sync state for button blocksRaycasts and alpha
        slotMachineCanvasGroup.blocksRaycasts = true;
        fortuneWheelCanvasGroup.blocksRaycasts = false;
        slotMachineCanvasGroup.alpha = 1;
        fortuneWheelCanvasGroup.alpha = 0;

        //Set default state of Selection toggle and bonus item 
        selectionToggle.isOn = false;
        bonusItemRectTr.gameObject.SetActive(false);
    }
    void Start()
    {
        TableView.onCurrentPlayerGameState += onCurrentPlayerGameStateUpdate;
        TableView.onGameplayTimedout += onGameplayTimedout;
    }
    void OnDestroy()
    {
        TableView.onCurrentPlayerGameState -= onCurrentPlayerGameStateUpdate;
        TableView.onGameplayTimedout -= onGameplayTimedout;
    }
    void Update()
    {
        if(isGameplayTimeout)
        {
            onBonusItemExitComplete();
            isGameplayTimeout = false;
        }
    }

    //Instant for Toggle UI
    public void onSelectionToggleClicked()
    {
        // Turning the toggle off also sets isBonusItemHided, and nothing in this class clears it,
        // so later state updates no longer schedule the slide-in.
        if (selectionToggle.isOn)
            onBonusItemEntryAnim();
        else
        {
            onBonusItemExitAnim();
            isBonusItemHided = true;
        }
    }

    void onCurrentPlayerGameStateUpdate(SubRoomState state, ChairsRenderingData chairsRenderingData)
    {
        // The panel logic runs only while the player has a chair index and the join-back button is
        // not active; if join-back is active the panel is reset instead.
        if (state.myChairIndex != null && !additionalActionView.joinBackButtonView.isInActiveState())
        {
            try
            {
                if (chairsRenderingData != null &&
                    chairsRenderingData.chairs.Count > 0)
                {
                    // Index 0 of the rendering data is treated as the local player's chair.
                    Chair myChair = chairsRenderingData.chairs[0];
                    if (myChair != null)
                    {
                        if (myChair.chairState == "waiting" ||
                           myChair.chairState == "folded")
                        {
                            bonusItemRectTr.gameObject.SetActive(true);
                            // The entry is delayed 2 s; repeated state updates may queue several
                            // Invokes, but onBonusItemEntryAnim cancels the remaining ones when it
                            // first runs.
                            if (!isSequencePlaying && !isBonusItemHided)
                            {
                                Invoke("onBonusItemEntryAnim", 2f);
                            }
                        }
                        else
                        {
                            // Any other chair state hides the panel and resets it instantly.
                            bonusItemRectTr.gameObject.SetActive(false);
                            onBonusItemExitComplete();
                        }
                    }
                    else
                    {
                        bonusItemRectTr.gameObject.SetActive(false);
                        onBonusItemExitComplete();
                    }
                }
                else
                {
                    bonusItemRectTr.gameObject.SetActive(false);
                    onBonusItemExitComplete();
                }
            }
            catch
            {
            }

        }
        else if (additionalActionView.joinBackButtonView.isInActiveState())
            onBonusItemExitComplete();
    }
    void onGameplayTimedout()
    {
        isGameplayTimeout = true;
    }

    void addButtonListeners()
    {
        // Clearing first keeps a second call from registering the handlers twice.
        slotMachineButton.onClick.RemoveAllListeners();
        slotMachineButton.onClick.AddListener(onSlotMachineButtonClicked);

        fortuneWheelButton.onClick.RemoveAllListeners();
        fortuneWheelButton.onClick.AddListener(onFortuneWheelButtonClicked);
    }

    void onSlotMachineButtonClicked()
    {
        EffectsUpdates.BroadcastButtonClickSound();
        PopUpUpdates.BroadcastShowSlotMachine();
        // Opening a game's popup resets the panel and marks it hidden so state updates don't slide
        // it back in.
        onBonusItemExitComplete();
        isBonusItemHided = true;
    }
    void onFortuneWheelButtonClicked()
    {
        EffectsUpdates.BroadcastButtonClickSound();
        PopUpUpdates.BroadcastShowFortuneWheel();
        onBonusItemExitComplete();
        isBonusItemHided = true;
    }

    #region ItemAnimation
    void onBonusItemEntryAnim()
    {
        // Kill(false) stops the running tween without completing it, so its OnComplete callback
        // does not fire.
        seq.Kill(false);

        seq = DOTween.Sequence();
        isSequencePlaying = seq.IsPlaying();

        // Over 1 s the panel slides in and the select icon turns to 180° together; completion then
        // starts the canvas cycle.
        seq.Append(bonusItemRectTr.DOAnchorPos(endPosition, 1f))
        .Join(selectIconTr.DOLocalRotate(new Vector3(0f, 0f, 180f), 1f, RotateMode.Fast))
        .SetEase(Ease.Linear)
        .OnComplete(onBonusItemEntryComplete);
        CancelInvoke("onBonusItemEntryAnim");
    }

    void onBonusItemEntryComplete()
    {
        // Starts the cross-fade loop: fortune wheel, then 3 s later slot machine, then 3 s later
        // fortune wheel, and so on until an exit cancels it.
        Invoke("onAnimateFortuneWheelCanvas", 2f);
    }

    void onBonusItemExitAnim()
    {
        seq.Kill(false);

        seq = DOTween.Sequence();
        isSequencePlaying = seq.IsPlaying();

        seq.Append(bonusItemRectTr.DOAnchorPos(startPosition, 1f))
            .Join(selectIconTr.DOLocalRotate(new Vector3(0f, 0f, 0f), 1f, RotateMode.Fast))
         .SetEase(Ease.Linear)
         .OnComplete(onBonusItemExitComplete);

        //Cancel canvas switch invocation
        CancelInvoke("onAnimateSlotMachineCanvas");
        // Stops the canvas loop so it can't restart while the panel slides out.
        CancelInvoke("onAnimateFortuneWheelCanvas");
    }

    //Instant for chair state change
    void onBonusItemExitComplete()
    {
        seq.Kill(false);

        //--> Instant exit for item position
        bonusItemRectTr.anchoredPosition = startPosition;
        selectIconTr.localEulerAngles = Vector3.zero;

        //--> Instant set canvas state for entry back
        slotMachineCanvasGroup.blocksRaycasts = true;
        fortuneWheelCanvasGroup.blocksRaycasts = false;
        slotMachineCanvasGroup.alpha = 1;
        fortuneWheelCanvasGroup.alpha = 0;

        //--> Cancel sub-canvas switch invocation
        CancelInvoke("onBonusItemEntryAnim");
        CancelInvoke("onAnimateSlotMachineCanvas");
        CancelInvoke("onAnimateFortuneWheelCanvas");

        //--> Backup set toggle for ui
        selectionToggle.isOn = false;

        //--> Complete listener op
        isSequencePlaying = false;
    }
    #endregion ItemAnimation


    #region CanvasAnimation
    void onAnimateSlotMachineCanvas()
    {
        // Both buttons ignore clicks during the 0.5 s fade; only the incoming one is made
        // clickable again on completion.
        seq.Kill(false);

        seq = DOTween.Sequence();
        isSequencePlaying = seq.IsPlaying();

        //Execute fade transition
        slotMachineCanvasGroup.blocksRaycasts = false;
        fortuneWheelCanvasGroup.blocksRaycasts = false;

        seq.Append(slotMachineCanvasGroup.DOFade(1f, 0.5f))
            .Join(fortuneWheelCanvasGroup.DOFade(0f, 0.5f))
        .SetEase(Ease.Linear)
        .OnComplete(onSlotMachineAnimComplete);
        CancelInvoke("onAnimateSlotMachineCanvas");
    }

    void onSlotMachineAnimComplete()
    {
        slotMachineCanvasGroup.blocksRaycasts = true;
        // Each fade's completion schedules the opposite fade, so the two methods call each other
        // in an endless loop.
        Invoke("onAnimateFortuneWheelCanvas", 3f);
    }

    void onAnimateFortuneWheelCanvas()
    {
        seq.Kill(false);

        seq = DOTween.Sequence();
        isSequencePlaying = seq.IsPlaying();

        //Execute fade transition
        fortuneWheelCanvasGroup.blocksRaycasts = false;
        slotMachineCanvasGroup.blocksRaycasts = false;
        seq.Append(fortuneWheelCanvasGroup.DOFade(1f, 0.5f))
            .Join(slotMachineCanvasGroup.DOFade(0f, 0.5f))
            .SetEase(Ease.Linear)
            .OnComplete(onFortuneWheelAnimComplete);
        CancelInvoke("onAnimateFortuneWheelCanvas");
    }

    void onFortuneWheelAnimComplete()
    {
        fortuneWheelCanvasGroup.blocksRaycasts = true;
        Invoke("onAnimateSlotMachineCanvas", 3f);
    }
    #endregion CanvasAnimation
}
