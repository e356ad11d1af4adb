/*
 * Controls the slot-machine bet. The plus and minus buttons step the bet by an amount that depends
 * on its size, and a two-position toggle slider turns each increase into a multiplication. A
 * repeat button restores the previous bet, capped by the chip balance. Bets are clamped to the
 * player's chips and to one million, with messages shown through the message view. After every
 * change the formatted amount and the profile view's chip count are refreshed. renderBetView must
 * run first, since it supplies both views the handlers use, wires the listeners and sets the
 * slider to 1.
 */
using System.Collections.Generic;
using UnityEngine;
using AlteRix.Poker;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;

public class SlotMachineBetView : MonoBehaviour
{
    public Text chipsBetValueText;
    public Button increaseBetValueButton;
    public Button decreaseBetValueButton;
    public Slider toggleBetSlider;
    public Button repeatButton;
    /// <summary>
    /// Current bet; the handlers keep it between 0 and maxBetValue.
    /// </summary>
    public long appliedBetValue;
    /// <summary>
    /// Read only by onRepeatClicked, which restores it when it is positive.
    /// </summary>
    public long previousBetValue;
    private SlotMachineUserProfileView userProfileView;
    private SlotMachineMessageView messagesView;
    private long maxBetValue = 1000000;
    /// <summary>
    /// Held so a new slider tween can kill the running one before starting.
    /// </summary>
    private Sequence sliderSeq;

    #region Initialization
    public void renderBetView(SlotMachineUserProfileView userProfileView, SlotMachineMessageView messagesView)
    {
        this.userProfileView = userProfileView;
        this.messagesView = messagesView;
        this.RenderTextView(chipsBetValueText, "$" + NumberWithSuffix.Format(this.appliedBetValue));
        addButtonListeners();
        // Starts the toggle at 1, the plain step-up mode.
        onUpdateSlider(1);
        setToggleSliderEventTrigger();
    }
    #endregion Initialization

    #region Handling Interactions
    public void setButtonInteraction(bool isTrue)
    {
        this.increaseBetValueButton.interactable = isTrue;
        this.decreaseBetValueButton.interactable = isTrue;
        this.repeatButton.interactable = isTrue;
    }

    public void resetAppliedBedValue()
    {
        this.appliedBetValue = 0;
        this.RenderTextView(chipsBetValueText, this.appliedBetValue.ToString());
    }
    private void addButtonListeners()
    {
        // Clearing first keeps repeated renderBetView calls from stacking duplicate click
        // handlers.
        this.increaseBetValueButton.onClick.RemoveAllListeners();
        this.increaseBetValueButton.onClick.AddListener(() =>
        {
            onIncreaseBetValue();
        });

        this.decreaseBetValueButton.onClick.RemoveAllListeners();
        this.decreaseBetValueButton.onClick.AddListener(() =>
        {
            onDecreaseBetValue();
        });

        this.repeatButton.onClick.RemoveAllListeners();
        this.repeatButton.onClick.AddListener(() =>
        {
            onRepeatClicked();
        });
    }

    public void onIncreaseBetValue()
    {
        UserProfile userProfile = MainUpdates.instance.mainModel.userProfile;
        long increment = 0;
        // Increment only if player has chips count
        if (this.userProfileView.currentChipsCount > 0 && this.appliedBetValue < maxBetValue)
        {
            EffectsUpdates.BroadcastButtonClickSound();
            increment = betValueMultiplier(this.appliedBetValue);
            // At 1 the bet grows by the step, e.g. 12,000 becomes 17,000. Any other value is cast
            // to int, so 2 doubles the bet, e.g. 3,000 becomes 6,000. A mid-tween value like 1.4
            // casts to 1 and leaves a nonzero bet unchanged.
            if (toggleBetSlider.value == 1)
            {
                this.appliedBetValue = appliedBetValue + increment;
            }
            else
            {
                if (appliedBetValue == 0)
                {
                    // From zero in doubling mode the first step is applied before multiplying: (0
                    // + 1,000) × 2 = 2,000.
                    this.appliedBetValue = (appliedBetValue + increment) * (int)toggleBetSlider.value;
                }
                else
                {
                    this.appliedBetValue = this.appliedBetValue * (int)toggleBetSlider.value;
                }
               
            }
            this.messagesView.onShowDynamicMessage(SlotMachineDynamicMessageView.SlotMachineMessageType.WIN_UPTO_MESSAGE, 0);
        }
        // If the bet value is gretaer than chips count, make bet value as chips count
        if (this.appliedBetValue > this.userProfileView.currentChipsCount)
        {
            // Caps the bet at the main model's chip balance. With a balance of 4,000, a bet of
            // 5,000 becomes 4,000.
            if (this.appliedBetValue < maxBetValue || userProfile.chips.Value < maxBetValue)
            {
                this.appliedBetValue = userProfile.chips.Value;
                this.messagesView.onShowDynamicMessage(SlotMachineDynamicMessageView.SlotMachineMessageType.WIN_UPTO_MESSAGE, 0);
            }
           
        }
        // If applied bet value is greater tahn max bet value, make bet value as max bet value
        if (this.appliedBetValue >= maxBetValue)
        {
            EffectsUpdates.BroadcastErrorSound();
            this.appliedBetValue = maxBetValue;
            this.messagesView.onShowErrorMessage(SlotMachineErrorMessagesView.ErrorMessageType.MAX_BET_MESSAGE);
        }

        // With no chips, offers purchases covering the bet plus one more step, e.g. bet 0 asks for
        // 1,000.
        if (this.userProfileView.currentChipsCount <= 0)
        {
            BroadcastRecommededChipsIAPs(this.appliedBetValue + betValueMultiplier(this.appliedBetValue));
        }
        this.userProfileView.updateCurrentChipsCountOnBetting(appliedBetValue);
        this.RenderTextView(chipsBetValueText, "$" + NumberWithSuffix.Format(this.appliedBetValue));
    }

    void onDecreaseBetValue()
    {
        // If the bet value is greater than 0, decrease by multiplier value
        if (this.appliedBetValue > 0)
        {
            EffectsUpdates.BroadcastButtonClickSound();
            // The step comes from the bet before subtracting: 100,000 drops by 50,000, but 99,000
            // drops by 5,000.
            this.appliedBetValue -= betValueMultiplier(this.appliedBetValue);
        }
        // Warn if bet value is 0
        if (this.appliedBetValue <= 0)
        {
            // Also fires when the bet was already 0 or lands on 0, so the error sound plays in
            // both cases.
            this.appliedBetValue = 0;
            EffectsUpdates.BroadcastErrorSound();
        }
        this.messagesView.onShowDynamicMessage(SlotMachineDynamicMessageView.SlotMachineMessageType.WIN_UPTO_MESSAGE, 0);
        this.RenderTextView(chipsBetValueText, "$" + NumberWithSuffix.Format(this.appliedBetValue));
        this.userProfileView.updateCurrentChipsCountOnBetting(appliedBetValue);
    }

    // Attaching event trigger dynamically. 
    private void setToggleSliderEventTrigger()
    {
        // Needs an EventTrigger on the slider. Its entries are cleared so this click entry is the
        // only one.
        EventTrigger trigger = toggleBetSlider.GetComponent<EventTrigger>();
        trigger.triggers.Clear();

        // Add listener for when the toggle slider is clicked
        EventTrigger.Entry enterToggleSlider = new EventTrigger.Entry();
        enterToggleSlider.eventID = EventTriggerType.PointerClick;
        enterToggleSlider.callback = new EventTrigger.TriggerEvent();
        enterToggleSlider.callback.AddListener((eventData) => { onToggleSliderClicked(); });
        trigger.triggers.Add(enterToggleSlider);
    }

    public void onToggleSliderClicked()
    {
        // A click mid-tween sees a value other than 1 and sends the slider back to 1.
        if (toggleBetSlider.value == 1)
        {
            onUpdateSlider(2);
        }
        else
        {
            onUpdateSlider(1);
        }
    }


    void onUpdateSlider(float endValue)
    {
        // Killing without completing stops a running tween where it is, so rapid clicks do not
        // fight.
        this.sliderSeq.Kill(false);
        this.sliderSeq = DOTween.Sequence();
        this.sliderSeq.Append(this.toggleBetSlider.DOValue(endValue, 0.15f)).SetEase(Ease.InOutSine).OnComplete(() =>
        {
            // Snaps to the exact end value once the tween finishes.
            this.updateSliderValue(endValue);
        });
    }

    void updateSliderValue(float value)
    {
        this.toggleBetSlider.value = value;
    }

    private void onRepeatClicked()
    {
        EffectsUpdates.BroadcastButtonClickSound();
        UserProfile userProfile = MainUpdates.instance.mainModel.userProfile;
        // With no positive previous bet, the current bet is kept but still re-rendered. A previous
        // bet of 50,000 against a 30,000 balance becomes 30,000.
        if (previousBetValue > 0)
        {
            if (previousBetValue < userProfile.chips.Value)
            {
                appliedBetValue = previousBetValue;
            }
            else
            {
                appliedBetValue = userProfile.chips.Value;
            }
        }
        this.RenderTextView(chipsBetValueText, "$" + NumberWithSuffix.Format(appliedBetValue));
        this.userProfileView.updateCurrentChipsCountOnBetting(appliedBetValue);
    }
    #endregion Handling Interactions

    #region Utils Methods
    long betValueMultiplier(long appliedBetValue)
    {
        // Tiers: 100,000 to 1,000,000 steps by 50,000; 10,000 to 99,999 by 5,000; below 10,000 by
        // 1,000. Above 1,000,000 the step is 0.
        long multiplier = 0;
        if (appliedBetValue <= 1000000 && appliedBetValue >= 100000)
        {
            multiplier = 50000;
        }
        else if (appliedBetValue < 100000 && appliedBetValue >= 10000)
        {
            multiplier = 5000;
        }
        else if(appliedBetValue < 10000)
        {
            multiplier = 1000;
        }
        return multiplier;
    }
    #endregion Utils Functions


    #region TextView
    void RenderTextView(Text text, string message)
    {
        // A missing label only skips the render, so the bet logic that follows still runs.
        try
        {
            TextView.Render(text, message);
        }
        catch (NullTextLabelException e) { }
    }
    #endregion TextView

    void BroadcastRecommededChipsIAPs(long? buyIn)
    {
        try
        {
            MainModel mainModel = MainUpdates.instance.mainModel;

            UserProfile userProfile = mainModel.userProfile;

            // Asks for purchase options above the shortfall, the requested amount minus the
            // balance. Any exception in this block is swallowed, so no pop-up or analytics event
            // is sent.
            List<IAPModel> model = mainModel.iapsModel.getIAPsWithChipsGreaterThanValue(buyIn.Value - userProfile.chips.Value);
            PopUpUpdates.BroadcastShowNotEnoughChipsToJoinView(new NotEnoughsAmountToJoinRoom(
                          userProfile.chips.Value, //balance
                          buyIn.Value, //repuires
                          model, //model
                          NotEnoughsAmountToJoinRoom.IAPType.CHIPS_IAP, NotEnoughsAmountToJoinRoom.NotEnoughScreenType.NOT_ENOUGH_FOR_SLOT_MACHINE)); //iap type

            GAUpdates.BroadcastSlotMachineNotEnoughChips();
        }
        catch
        {
        }

    }
}
