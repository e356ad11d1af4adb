/*
 * Drives the raise button. PossibleActionsView calls renderAction, and the value range picks one
 * of four modes: a fixed max-bet button, a fixed-value button, an open raise with no amount, or a
 * slider between min and max. In slider mode the preset values and the slider feed
 * onSliderValueChanged, which turns the slider fraction into a chip amount and rebinds the confirm
 * listener to it. Confirming sends the raise through SubRoomChannel in the Gameplay scene, or
 * hands it to the tutorial controller in GameplayTutorial. disableAction hides the slider, the
 * presets and the button.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using System.Linq;
using System;

public class Raise : MonoBehaviour, PokerAction
{
    // Manually updated attributes
    public RaiseSliderView raiseSliderView;
    public GameObject raiseIcon;

    public Text allInSliderText;
    public Text raiseText;
    public Text raiseAmountText;
    public Text raiseAmountButtonText;
    public Button raiseButton;
    public AllInSliderValue[] allInSliderValues;


    /// <summary>
    /// Overwritten by each renderAction call and read when a raise is sent, so they always belong
    /// to the latest action request.
    /// </summary>
    private string subRoomId;
    private SelectedRoomType roomType;
    private NextHandBlindsModel nextHandBlindsModel;
    private string actionRequestId;

    /// <summary>
    /// min and max are the slider's chip bounds, and either may be null; isMaxBet is true when
    /// max_bet is below max and replaces it as the top.
    /// </summary>
    private bool isMaxBet;
    private long? max;
    private long? min;

    /// <summary>
    /// raiseConfirmAction is kept so it can be removed before a new amount is bound;
    /// disableAllActionButtons is the callback passed in by PossibleActionsView.
    /// </summary>
    private UnityAction raiseConfirmAction;
    private UnityAction disableAllActionButtons; 


    public void Awake()
    {
        disableAllAllInValues();
    }

    public void disableAction()
    {
        disableAllAllInValues();
        raiseSliderView.disableRaiseSlider();
        this.gameObject.SetActive(false);
    }

    public void renderAction(PossibleAction possibleAction, NextHandBlindsModel nextHandBlindsModel, string subRoomId, SelectedRoomType roomType, string actionRequestId, UnityAction action)
    {
		this.actionRequestId = actionRequestId;
        this.subRoomId = subRoomId;
        this.roomType = roomType;
        this.disableAllActionButtons = action;
        this.nextHandBlindsModel = nextHandBlindsModel;
        PossibleActionValueRange valueRange = possibleAction.valueRange;
        disableAllActionButtons = action;
        isMaxBet = false;

        min = valueRange != null ? valueRange.min : null;
        max = valueRange != null ? valueRange.max : null;
        // Example: min 200, max 5000 and max_bet 3000 give max 3000 and the "Max Bet" label, while
        // max_bet 6000 leaves max 5000 and "All-in".
        if (valueRange != null && valueRange.maxBet != null && max != null && valueRange.maxBet < max)
        {
            max = valueRange.maxBet;
            isMaxBet = true;
        }
        if (!isMaxBet){
            RenderTextView(allInSliderText, "All-in");
        } else {
            RenderTextView(allInSliderText, "Max Bet");
        }
        this.gameObject.SetActive(true);
        // Clears the previous request's listeners so they cannot fire again.
        raiseButton.onClick.RemoveAllListeners();
        if (valueRange != null)
        {
            // With max_bet at or below min no range is left, so the button raises exactly max_bet.
            // If either value is null, this lifted comparison is false and the slider path runs.
            if (valueRange.maxBet != null && valueRange.maxBet <= valueRange.min)
            {
                raiseText.text = "MAX-BET";
                raiseIcon.SetActive(false);
                RenderRaiseAmountText(raiseAmountButtonText, valueRange.maxBet);
                RenderRaiseAmountText(raiseAmountText, null);
                disableAllAllInValues();
                raiseButton.onClick.AddListener(delegate ()
                {
                    onRaiseClicked(valueRange.maxBet);
                });
                // The raise listener is added first, so the raise is sent before all buttons are
                // disabled.
                raiseButton.onClick.AddListener(action);
            }
            else
            {
                raiseText.text = "RAISE";
                raiseIcon.SetActive(true);
                RenderRaiseAmountText(raiseAmountButtonText, null);
                RenderRaiseAmountText(raiseAmountText, valueRange.min);
                // setSlider binds this mode's listeners, starting with the confirm amount set to
                // min.
                setSlider();
            }
        }
        else if (possibleAction.value != null)
        {
            raiseText.text = "RAISE";
            raiseIcon.SetActive(false);
            RenderRaiseAmountText(raiseAmountButtonText, possibleAction.value);
            RenderRaiseAmountText(raiseAmountText, null);
            disableAllAllInValues();
            raiseButton.onClick.AddListener(delegate ()
            {
                onRaiseClicked(possibleAction.value);
            });
            raiseButton.onClick.AddListener(action);
        }
        else
        {
            raiseText.text = "RAISE";
            raiseIcon.SetActive(true);
            RenderRaiseAmountText(raiseAmountButtonText, null);
            RenderRaiseAmountText(raiseAmountText, null);
            disableAllAllInValues();
            raiseButton.onClick.AddListener(delegate ()
            {
                onRaiseClicked(null);
            });
            raiseButton.onClick.AddListener(action);
        }
      
        // In the tutorial the button can be clicked only when the current step asks for a raise.
        if (SceneManager.GetActiveScene().name == "GameplayTutorial")
        {
            raiseButton.interactable = GameplayTutorialTableUpdates.instance.getCurrentTutorialEntity().isRaiseActionRequired;
        }       
    }

    /// <summary>
    /// The disable callback is added before the confirm listener, so in slider mode the buttons are
    /// hidden before the raise is confirmed. With a null min the confirm amount starts at 0.
    /// </summary>
    public void setSlider()
    {
        renderAllAllInValues(min, max, isMaxBet);
        raiseButton.onClick.AddListener(disableAllActionButtons);
        if (min != null)
        {
            setRaiseConfirmActionListener(min.Value);
        } else
        {
            setRaiseConfirmActionListener(0);
        }
        raiseSliderView.renderRaiseSliderView();
    }

    public void onAllInValueClicked(float value)
    {
        raiseSliderView.setValue(value);
    }

    public void onSliderValueChanged()
    {
        // Example: with a big blind of 100 and max 3000, any amount from 2900 up snaps to 3000 and
        // moves the slider to its end.
        long chipsValue = getChipsForSliderValue(raiseSliderView.raiseSlider.value);
        if (checkIfToDoAllIn(chipsValue))
        {
            chipsValue = max.Value;
            raiseSliderView.raiseSlider.value = 1;
        }
        RenderRaiseAmountText(raiseAmountText, chipsValue);
        setRaiseConfirmActionListener(chipsValue);
    }

    /// <summary>
    /// With both bounds the fraction is mapped across the range, with only min the amount is min,
    /// and with no min it is 0.
    /// </summary>
    private long getChipsForSliderValue(float value)
    {
        if (min != null && max != null)
        {
            return getNearestChips(value);
        }
        else if (min != null && max == null)
        {
            return min.Value;
        }
        return 0;
    }

    /// <summary>
    /// Interpolates linearly between min and max. The result goes to RoundToNearestMultiple.RoundUp
    /// with a step of 10, 100, 1000 or 5000, picked by the gap between the preset values around the
    /// fraction, and is then capped at max. Example: min 100, max 2000 and fraction 0.5 give 1050;
    /// if presets 0 and 1 hold 500 and 1000, the gap is 500 and step 10 is used.
    /// </summary>
    private long getNearestChips(float value)
    {
        long ceilChips = getCeilAllInValueChips(value);
        long floorChips = getFloorAllInValueChips(value);
        // The cast truncates the fractional chips before rounding.
        long minMaxBetweenChips = (long)(min.Value + (value * (max.Value - min.Value)));
        long diffRange = (ceilChips - floorChips);
        if (diffRange <= 1000)
        {
            return Math.Min(RoundToNearestMultiple.RoundUp(10, minMaxBetweenChips), max.Value);
        }
        else if (diffRange > 1000 && diffRange <= 10000)
        {
            return Math.Min(RoundToNearestMultiple.RoundUp(100, minMaxBetweenChips), max.Value);
        }
        else if (diffRange > 10000 && diffRange <= 1000000)
        {
            return Math.Min(RoundToNearestMultiple.RoundUp(1000, minMaxBetweenChips), max.Value);
        }
        return Math.Min(RoundToNearestMultiple.RoundUp(5000, minMaxBetweenChips), max.Value);
    }

    // get the ceil value from the assigned fixed allIn slider values
    private long getCeilAllInValueChips(float value)
    {
        // Fractions up to 0.25 use preset 0, up to 0.5 use preset 1, and above that use preset 2,
        // so at least three presets must be assigned.
        if (value <= 0.25f)
        {
            return allInSliderValues[0].chipsValue;
        }
        else if (value > 0.25 && value <= 0.50f)
        {
            return allInSliderValues[1].chipsValue;
        }
        return allInSliderValues[2].chipsValue;
    }

    // get the floor value in the assigned fixed allIn slider values
    private long getFloorAllInValueChips(float value)
    {
        // The lowest band uses min as its floor, so min must be set whenever this runs.
        if (value <= 0.25f)
        {
            return min.Value;
        }
        else if (value > 0.25 && value <= 0.50f)
        {
            return allInSliderValues[0].chipsValue;
        }
        return allInSliderValues[1].chipsValue;
    }

    /// <summary>
    /// Only one confirm listener stays bound, so a click sends only the latest slider amount.
    /// </summary>
    private void setRaiseConfirmActionListener(long chipsValue)
    {
        if (raiseConfirmAction != null)
        {
            raiseButton.onClick.RemoveListener(raiseConfirmAction);
        }
        raiseConfirmAction = delegate ()
        {
            onConfirmRaise(chipsValue);
        };
        raiseButton.onClick.AddListener(raiseConfirmAction);
    }


    // checks if next raise is going to be greater than or equal to allIn chips,
    // if yes, do an allIn to avoid possible hand errors
    private bool checkIfToDoAllIn(long chipsValue)
    {
        if (nextHandBlindsModel == null || nextHandBlindsModel.bigBlind == null)
        {
            // Without a known big blind, the snap to max is skipped.
            return false;
        }
        long bigBlind = nextHandBlindsModel.bigBlind.Value;
        if (chipsValue + bigBlind >= max.Value)
        {
            return true;
        }
        return false;
    }

    private void onConfirmRaise(long chips)
    {
        // In the tutorial nothing is sent through SubRoomChannel; the amount goes to the tutorial
        // controller, and only when the current step requires a raise.
        if (SceneManager.GetActiveScene().name == "Gameplay")
        {
            disableAllAllInValues();
            raiseSliderView.disableRaiseSlider();
            onRaiseClicked(chips);
        } else if (SceneManager.GetActiveScene().name == "GameplayTutorial")
        {
            if (GameplayTutorialTableUpdates.instance.getCurrentTutorialEntity().isRaiseActionRequired)
            {
                GameplayEffectsUpdates.BroadcastPlayerRaise();
                GameplayTutorialTableUpdates.instance.onPossibleActionClicked(subRoomId, roomType, chips);
            }
        }
    }

    private void onRaiseClicked(long? chips)
    {
        GameplayEffectsUpdates.BroadcastPlayerRaise();
        SubRoomChannel.raise(subRoomId, chips, roomType, actionRequestId);     
    }

    // Render to the bottom textView
    private void RenderRaiseAmountText(Text raiseAmountText, long? chips)
    {
        // A null amount clears the label.
        if (chips != null)
        {
            RenderTextView(raiseAmountText, "$" + NumberWithAlphabet.Format(chips.Value));
        }
        else
        {
            RenderTextView(raiseAmountText, null);
        }
    }

    private void RenderTextView(Text textLabel, string text)
    {
        // A NullTextLabelException is swallowed, so an unassigned label does not stop the rest of
        // the rendering.
        try
        {
            TextView.Render(textLabel, text);
        }
        catch (NullTextLabelException)
        {
            // Do nothing if textLabels are not defined
        }
    }

    private void disableAllAllInValues()
    {
        raiseSliderView.disableRaiseSlider();
        foreach (AllInSliderValue allInSliderValue in allInSliderValues)
        {
            allInSliderValue.disable();
        }
    }

    private void renderAllAllInValues(long? minChips, long? maxChips, bool isMaxBet)
    {
        foreach (AllInSliderValue allInSliderValue in allInSliderValues)
        {
            // Each preset gets the chip bounds and onAllInValueClicked, which animates the slider
            // to the fraction the preset passes back.
            allInSliderValue.render(minChips, maxChips, onAllInValueClicked);
        }
    }
}
