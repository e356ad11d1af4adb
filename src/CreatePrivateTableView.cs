/*
 * Runs the create-private-table panel: it renders the name editor, a buy-in slider held to
 * discrete steps and two toggle sliders, and on Create sends a create-room request built from
 * those controls. The buy-in range comes from two fixed values, and the same step math drives both
 * the displayed and the sent buy-in. Close plays the click sound and hides the panel; request
 * outcomes are only logged.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Newtonsoft.Json.Linq;

public class CreatePrivateTableView : MonoBehaviour
{
    // UI REFERENCES
    [Header("UI References")]
    public EditPrivateRoomName editPrivateRoomName;
    public Slider buyInSlider;
    public PrivateRoomToggleSliders playerCountSliderView;
    public PrivateRoomToggleSliders speedSliderView;
    public Button createButton;
    public Button closeButton;
    public PrivateRoomSliderCurrentBuyInValue privateRoomSliderCurrentBuyInValue;
    public List<PrivateRoomBuyInSliderValue> privateRoomBuyInSliderValue;

    // LOCAL REFERENCES
    private long? minBuyInStartValue = 10000;   // Start Value of BuyIn Slider Data
    /// <summary>
    /// Their ratio of 100, divided by 20, yields five slider steps above the lowest position.
    /// </summary>
    private long? minBuyInEndValue = 1000000;   // End Value of BuyIn Slider Data

    public void onRenderView()
    {
        this.gameObject.SetActive(true);
        editPrivateRoomName.onRenderEditPrivateRoomName();
        renderBuyInSlider();
        onSetCreateButtonListener();
        onSetCloseButtonListeners();
        playerCountSliderView.onRenderSlider();
        speedSliderView.onRenderSlider();
    }

    private void onSetCreateButtonListener()
    {
        createButton.onClick.RemoveAllListeners();
        createButton.onClick.AddListener(() =>
        {
            onCreateButtonClicked();
        });
    }

    private void onSetCloseButtonListeners()
    {
        closeButton.onClick.RemoveAllListeners();
        closeButton.onClick.AddListener(() =>
        {
            onCloseButtonClicked();
        });
    }

    private void renderBuyInSlider()
    {
        // Clearing first keeps repeated panel opens from stacking value-changed handlers.
        buyInSlider.onValueChanged.RemoveAllListeners();
        buyInSlider.onValueChanged.AddListener((float value) =>
        {
            onUpdateBuyInValue();
        });
        // The shown range is the slider step's minimum and twice that minimum.
        long selectedMinBuyIn = getSelectedMinBuyIn();
        privateRoomSliderCurrentBuyInValue.renderView(selectedMinBuyIn, selectedMinBuyIn * 2, false);
        foreach (PrivateRoomBuyInSliderValue buyInSliderValue in privateRoomBuyInSliderValue)
        {
            buyInSliderValue.renderView(minBuyInStartValue.Value, minBuyInEndValue.Value);
        }
    }

    /// <summary>
    /// Renders the buy-in for the dragged position, then snaps the slider to the nearest of six
    /// positions, 0, 0.2 and so on up to 1. Both steps round the same way, so the label matches the
    /// snapped position.
    /// </summary>
    private void onUpdateBuyInValue()
    {
        float value = buyInSlider.value;
        int buyInLimit = Mathf.Max(0, ((int)(minBuyInEndValue.Value / minBuyInStartValue.Value)) / 20);
        int  updatedValue = Mathf.Min(Mathf.RoundToInt(value * buyInLimit), buyInLimit);
        long selectedMinBuyIn = getSelectedMinBuyIn();
        privateRoomSliderCurrentBuyInValue.renderView(selectedMinBuyIn, selectedMinBuyIn * 2, false);
        // For example, a drag to 0.33 rounds to step 2 and sets 0.4; running this again with 0.4
        // gives the same step and the same value.
        buyInSlider.value = (updatedValue * 0.1f) / ((float)(buyInLimit) * 0.1f);
    }

    /// <summary>
    /// The int casts hold because the largest minimum, 1,000,000, and its double both fit in an
    /// int.
    /// </summary>
    private void onCreateButtonClicked()
    {
        // The buy-in sent is the slider step's minimum and twice that minimum.
        int minBuyInValue = (int)(getSelectedMinBuyIn());
        int maxBuyInValue = minBuyInValue * 2;
        new CreatePrivateCashGameRoomAPI().createPrivateCashGameRoom(PrivateRoomsChannel.createPrivateCashGameRoom(
            editPrivateRoomName.updatedPrivateTableName,
            getMaxPlayerCount(),
            minBuyInValue,
            maxBuyInValue,
            getTableSpeed()), onCreatePrivateRoomSuccess, onCreatePrivateError, onCreatePrivateTimeout);
    }

    public void onCreatePrivateRoomSuccess(ChannelResponse response)
    {
        JObject data = response.data;
        Debug.Log(data.ToString());
    }

    public void onCreatePrivateError(ChannelResponse response)
    {
        Debug.Log("On Create Room Error");
    }

    public void onCreatePrivateTimeout(ChannelResponse response)
    {
        Debug.Log("On Create Room TimeOut");
    }

    private void onCloseButtonClicked()
    {
        EffectsUpdates.BroadcastButtonClickSound();
        onDisablePanel();
    }

    private int getMaxPlayerCount()
    {
        // A toggle above zero selects 6 seats; the zero position selects 9.
        int maxPlayerCount = playerCountSliderView.toggleSlider.value > 0 ? 6 : 9;
        Debug.Log(maxPlayerCount);
        return maxPlayerCount;
    }

    private string getTableSpeed()
    {
        string speed = speedSliderView.toggleSlider.value > 0 ? "Fast" : "Normal";
        Debug.Log(speed);
        return speed;
    }

    private void onDisablePanel()
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Maps slider position to a minimum buy-in: the position times 5 is rounded and capped at 5,
    /// then the start value is multiplied by step times 20, with step 0 forced to a multiplier of
    /// 1. Steps 0 to 5 give 10,000, 200,000, 400,000, 600,000, 800,000 and 1,000,000.
    /// </summary>
    private long getSelectedMinBuyIn()
    {
        int buyInLimit = Mathf.Max(1, ((int)(minBuyInEndValue.Value / minBuyInStartValue.Value)) / 20);
        int step = Mathf.Min(Mathf.RoundToInt(buyInSlider.value * buyInLimit), buyInLimit);
        return minBuyInStartValue.Value * Mathf.Max(1, step * 20);
    }
}
