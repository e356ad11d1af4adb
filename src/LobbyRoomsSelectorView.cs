/*
 * Drives the room picker. It has a speed toggle slider, where 1 means normal and below 0.5 means
 * fast, and a room slider whose position is snapped to one room of the current tournament or cash
 * model. Each render call clears the speed slider's listeners, binds a new listener to the given
 * model, rebuilds the click trigger and shows the first room; the room slider's listeners are then
 * swapped for that same model. Moving either slider runs the matching value-changed handler, which
 * reads speed and position, picks a room and updates the buy-in label and detail view. A
 * successful server purchase makes Update re-fire the room slider so affordability is redrawn.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;
using System;


public class LobbyRoomsSelectorView : MonoBehaviour
{
    public LobbyRoomDetailView lobbyRoomDetailView;
    public Slider tableSpeedSlider;
    public Image tableSpeedSliderBG;
    public Color normalSpeedColor;
    public Color fastSpeedColor;

    public Slider lobbyRoomSelectorSliderView;
    public LobbyRoomsSelectorCurrentBuyInValueView lobbyRoomsSelectorCurrentBuyInValueView;

    /// <summary>
    /// Buy-in scale labels; each one gets the model's min and max buy-in on every render.
    /// </summary>
    public List<LobbyRoomSelectorBuyInSliderValue> lobbyRoomSelectorBuyInSliderValues;
    /// <summary>
    /// The current speed-slider tween. It is killed before a new one starts, so two toggles never
    /// animate the slider at once.
    /// </summary>
    Sequence seq;
    /// <summary>
    /// Kept in a field so OnDisable passes Unsubscribe the same delegate instance that OnEnable
    /// subscribed.
    /// </summary>
    IAPServerPurchaseDelegate iapServerPurchaseDelegate;

    void OnEnable()
    {
        iapServerPurchaseDelegate = onIAPResult;
        PubSub.Subscribe(PubSubSubscriptionsType.IAP_PURCHASE_SERVER_EVENT, iapServerPurchaseDelegate);
    }

    /// <summary>
    /// Set by onIAPResult and consumed by Update, which runs the slider refresh on the next frame
    /// instead of inside the PubSub callback.
    /// </summary>
    bool isServerPurchaseDone = false;

    void Update()
    {
        if (isServerPurchaseDone)
        {

            // Invoking with the unchanged value re-renders the current room, so the buttons wired
            // by LobbySelectedRoomInfoView check the updated chips and golds again.
            lobbyRoomSelectorSliderView.onValueChanged.Invoke(lobbyRoomSelectorSliderView.value);
            isServerPurchaseDone = false;
        }
    }

    void OnDisable()
    {
        PubSub.Unsubscribe(PubSubSubscriptionsType.IAP_PURCHASE_SERVER_EVENT, iapServerPurchaseDelegate);
    }

    void onIAPResult(IAPServerPurchaseEvent result)
    {
        // A null event is ignored, and only SUCCESS sets the flag.
        if (result == null)
            return;

        if (result.type == IAPServerPurchaseEventType.SUCCESS)
        {
            isServerPurchaseDone = true;
        }
    }

    public void renderTournamentView(TournamentGameModel tournamentGameModel)
    {
        // Order matters. resetTableSpeedSlider drops the old listeners while silently forcing the
        // value to 0, then a tween toward 1 starts, and only then is the new listener added. This
        // leaves exactly one listener bound to this model, and it re-renders as the tween moves
        // the value.
        resetTableSpeedSlider();
        onUpdateSlider(1, normalSpeedColor);
        tableSpeedSlider.onValueChanged.AddListener((a) =>
        {
            onTournamentSliderValueChanged(tournamentGameModel);
        });

        setToggleSliderEventTrigger();

        // This runs before the tween has advanced, so the first render reads the speed slider at 0
        // (fast). The listener added above re-renders once the tween passes 0.5.
        renderFirstTournamentView(tournamentGameModel);

    }



    private void renderFirstTournamentView(TournamentGameModel tournamentGameModel)
    {
        // Any exception here is swallowed, and the panel keeps showing whatever was rendered
        // before.
        try
        {
            bool isTableSpeedFast = isTableSpeedFastSet();
            TournamentRoomModel firstTournamentRoomModel = tournamentGameModel.firstRoom(isTableSpeedFast);
            lobbyRoomDetailView.renderTournamentRoomView(firstTournamentRoomModel);

            long minBuyInValue = tournamentGameModel.minBuyInValue(isTableSpeedFast);
            long maxBuyInValue = tournamentGameModel.maxBuyInValue(isTableSpeedFast);
            // For tournaments the label gets the buy-in as the first value and golds required as
            // the second, with isGolds set to true.
            lobbyRoomsSelectorCurrentBuyInValueView.renderView(firstTournamentRoomModel.buyIn, firstTournamentRoomModel.goldsRequired, true);
            renderTournamentViewSlider(minBuyInValue, maxBuyInValue, tournamentGameModel);
        }
        catch { }
    }

    private void renderTournamentViewSlider(long minBuyInValue, long maxBuyInValue, TournamentGameModel tournamentGameModel)
    {
        // Listeners are replaced rather than added to, so the slider drives only the latest model.
        lobbyRoomSelectorSliderView.onValueChanged.RemoveAllListeners();
        lobbyRoomSelectorSliderView.onValueChanged.AddListener((a) =>
        {
            onTournamentSliderValueChanged(tournamentGameModel);
        });

        foreach (LobbyRoomSelectorBuyInSliderValue lobbyRoomSelectorBuyInSliderValue in lobbyRoomSelectorBuyInSliderValues)
        {
            lobbyRoomSelectorBuyInSliderValue.renderView(minBuyInValue, maxBuyInValue);
        }
    }

    public void onTournamentSliderValueChanged(TournamentGameModel tournamentGameModel)
    {
        try
        {
            bool isTableSpeedFast = isTableSpeedFastSet();
            float sliderValue = lobbyRoomSelectorSliderView.value;

            // One room gives a span of 0, so the snap goes to 0 instead of dividing 0 by 0.
            int lastRoomIndex = Mathf.Max(0, tournamentGameModel.getTotalRooms(isTableSpeedFast) - 1);
            // Example: 5 rooms give lastRoomIndex 4, and slider 0.6 gives Round(2.4) = 2, so room
            // index 2. Min keeps the index no higher than the last room.
            int roomIndex = Mathf.Min((int)Mathf.Round((sliderValue) * lastRoomIndex), lastRoomIndex);

            TournamentRoomModel tournamentRoomModel = tournamentGameModel.roomAtIndex(roomIndex, isTableSpeedFast);
            lobbyRoomsSelectorCurrentBuyInValueView.renderView(tournamentRoomModel.buyIn, tournamentRoomModel.goldsRequired, true);
            // Snaps the slider to the room's exact position, 2 / 4 = 0.5 in the example; the 0.1
            // factors cancel out. Setting the value fires this listener once more, but 0.5 maps
            // back to room 2 and is already the value, so the chain stops there.
            lobbyRoomSelectorSliderView.value = lastRoomIndex > 0 ? roomIndex * 0.1f / (lastRoomIndex * 0.1f) : 0f;
            lobbyRoomDetailView.renderTournamentRoomView(tournamentRoomModel);
        }
        catch { }
    }

    public void renderCashGameView(CashGameModel cashGameModel)
    {
        resetTableSpeedSlider();
        onUpdateSlider(1, normalSpeedColor);
        tableSpeedSlider.onValueChanged.AddListener((a) =>
        {
            onCashGameSliderValueChanged(cashGameModel);
        });

        setToggleSliderEventTrigger();
        renderFirstCashRoom(cashGameModel);
    }


    private void renderFirstCashRoom(CashGameModel cashGameModel)
    {
        try
        {
            bool isTableSpeedFast = isTableSpeedFastSet();
            CashGameRoomModel firstCashGameRoomModel = cashGameModel.firstRoom(isTableSpeedFast);
            lobbyRoomDetailView.renderCashGameRoomView(firstCashGameRoomModel);

            long minBuyInValue = cashGameModel.minBuyInValue(isTableSpeedFast);
            long maxBuyInValue = cashGameModel.maxBuyInValue(isTableSpeedFast);
            // Cash rooms pass min and max buy-in with isGolds false, which gives "$min / max"
            // unless max is 0.
            lobbyRoomsSelectorCurrentBuyInValueView.renderView(firstCashGameRoomModel.minBuyIn, firstCashGameRoomModel.maxBuyIn, false);
            renderCashGameViewSlider(minBuyInValue, maxBuyInValue, cashGameModel);
        }
        catch { }
    }


    private void renderCashGameViewSlider(long minBuyInValue, long maxBuyInValue, CashGameModel cashGameModel)
    {
        lobbyRoomSelectorSliderView.onValueChanged.RemoveAllListeners();
        lobbyRoomSelectorSliderView.onValueChanged.AddListener((a) =>
        {
            onCashGameSliderValueChanged(cashGameModel);
        });

        foreach (LobbyRoomSelectorBuyInSliderValue lobbyRoomSelectorBuyInSliderValue in lobbyRoomSelectorBuyInSliderValues)
        {
            lobbyRoomSelectorBuyInSliderValue.renderView(minBuyInValue, maxBuyInValue);
        }
    }

    public void onCashGameSliderValueChanged(CashGameModel cashGameModel)
    {
        try
        {
            bool isTableSpeedFast = isTableSpeedFastSet();
            float sliderValue = lobbyRoomSelectorSliderView.value;

            int lastRoomIndex = Mathf.Max(0, cashGameModel.getTotalRooms(isTableSpeedFast) - 1); //-1 to prevent normalization making slider snap to top. WIth this the snap is to bottom
            int roomIndex = Mathf.Min((int)Mathf.Round((sliderValue) * lastRoomIndex), lastRoomIndex);

            CashGameRoomModel cashGameRoomModel = cashGameModel.roomAtIndex(roomIndex, isTableSpeedFast);
            lobbyRoomsSelectorCurrentBuyInValueView.renderView(cashGameRoomModel.minBuyIn, cashGameRoomModel.maxBuyIn, false);
            // Same snap as the tournament path; with one room or none the slider is pinned to 0.
            lobbyRoomSelectorSliderView.value = lastRoomIndex > 0 ? roomIndex * 0.1f / (lastRoomIndex * 0.1f) : 0f;
            lobbyRoomDetailView.renderCashGameRoomView(cashGameRoomModel);
        }
        catch { }
    }



    /// <summary>
    /// Speed is read from the slider position: anything below 0.5 counts as fast, including values
    /// partway through a tween.
    /// </summary>
    private bool isTableSpeedFastSet()
    {
        float tableSpeedSliderValue = tableSpeedSlider.value;
        return tableSpeedSliderValue < 0.5f;
    }

    private void setToggleSliderEventTrigger()
    {
        // An EventTrigger must be on the speed slider's GameObject. Clearing it first keeps a
        // single PointerClick entry no matter how often the view is rendered.
        EventTrigger eventTrigger = tableSpeedSlider.GetComponent<EventTrigger>();
        eventTrigger.triggers.Clear();
        EventTrigger.Entry entry2 = new EventTrigger.Entry();
        entry2.eventID = EventTriggerType.PointerClick;
        entry2.callback = new EventTrigger.TriggerEvent();
        entry2.callback.AddListener((eventData) =>
        {
            onToggleSliderClicked();
        });
        eventTrigger.triggers.Add(entry2);
    }

    public void onToggleSliderClicked()
    {
        EffectsUpdates.BroadcastButtonSwipeSound();
        // This is an exact compare with 1. Any other value, including one mid-tween, sends the
        // slider to 1 (normal).
        if (tableSpeedSlider.value == 1)
        {
            onUpdateSlider(0, fastSpeedColor);
        }
        else
        {
            onUpdateSlider(1, normalSpeedColor);
        }
    }

    private void onUpdateSlider(float endValue, Color endColor)
    {
        seq.Kill();
        seq = DOTween.Sequence();
        // Value and background color animate together over 0.15 s. OnComplete then writes the end
        // value directly, so the slider finishes exactly on it.
        seq.Append(tableSpeedSlider.DOValue(endValue, 0.15f)).
            Join(tableSpeedSliderBG.DOColor(endColor, 0.15f))
            .SetEase(Ease.InOutSine)
            .OnComplete(() =>
            {
                updateSliderValue(endValue);

            });

    }

    private void updateSliderValue(float value)
    {
        tableSpeedSlider.value = value;
    }

    public void resetLobbyRoomSelectorSlider()
    {
        lobbyRoomSelectorSliderView.value = 0;
    }

    private void resetTableSpeedSlider()
    {
        // Listeners are removed first, so forcing the value to 0 does not re-render a previous
        // model.
        tableSpeedSlider.onValueChanged.RemoveAllListeners();
        tableSpeedSlider.value = 0;
        onUpdateSlider(0, fastSpeedColor);
    }
}
