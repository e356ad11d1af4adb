using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Slide-in settings panel that tweens horizontally on show and hide.
/// </summary>
public class GameplaySettingsPanelView : MonoBehaviour
{
    public Button backButton;
    public Button panelButton;
    public RectTransform settingsPanelRecttransform;
    public GameInfoPanelView gameInfoPanelView;
    Vector2 startPosition;
    Vector2 endPosition;

    /// <summary>
    /// show settings panel by tweening the settings panel
    /// </summary>
    public void onShowSettingsPanel()
    {
        gameObject.SetActive(true);
        setBackButtonListener();
        showGameInfo();
        // Slides from x 236 to x -236.
        startPosition = new Vector2(x: 236.0f, y: 0.0f);
        endPosition = new Vector2(x: -236.0f, y: 0.0f);
        // Keeps the width and sets the height delta to zero, so the height follows the anchors.
        settingsPanelRecttransform.sizeDelta = new Vector2(settingsPanelRecttransform.rect.width, 0);
        settingsPanelRecttransform.DOAnchorPos(endPosition, 0.5f).SetEase(Ease.OutCubic);
    }

    /// <summary>
    /// hide settings panel by tweening the settings panel
    /// </summary>
    public void onHideSettingsPanel()
    {
        // Uses startPosition from the last show; deactivation waits for the tween.
        settingsPanelRecttransform.DOAnchorPos(startPosition, 0.5f).SetEase(Ease.OutCubic).OnComplete(onHideComplete);
    }

    /// <summary>
    /// called on complete callback of hide settings panel
    /// </summary>
    void onHideComplete()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// set the listener for back button
    /// </summary>
    private void setBackButtonListener()
    {
        backButton.onClick.RemoveAllListeners();
        backButton.onClick.AddListener(() =>
        {
            onBackClicked();
        });

		panelButton.onClick.RemoveAllListeners();
		panelButton.onClick.AddListener(() =>
			{
				onBackClicked();
			});
    }

    /// <summary>
    /// user events on clicking the back button
    /// </summary>
    private void onBackClicked()
    {
        EffectsUpdates.BroadcastButtonClickSound();
        onHideSettingsPanel();
    }

    /// <summary>
    /// Shows the game info on the panel
    /// </summary>
    private void showGameInfo()
    {
        SelectedRoomInfoModel selectedRoomInfoModel = MainUpdates.instance.mainModel.selectedRoomInfoModel;
        // With no selected room the info panel keeps whatever it showed last.
        if(selectedRoomInfoModel != null)
        {
            gameInfoPanelView.onShowGameInfoPanel(selectedRoomInfoModel);
        }
    }
}
