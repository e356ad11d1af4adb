/*
 * Slides a chat panel in and out with DOTween and switches it between a predefined captions page
 * and an emoji page through one toggle. onEnableChatPanelView fills both pages and the custom
 * input for the given sub room and chair, then wires the listeners and shows the captions page.
 * onDisablePanel slides the panel back and deactivates it once the tween ends.
 */
using System;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
public class ChatPanelView : MonoBehaviour
{
    public TMP_Text headerText;
    public Toggle toggleSwitchButton;
    public Image toggleImage;
    public Sprite chatToggleSprite;
    public Sprite emojiToggleSprite;
    public Button closeButton;
    public PredefinedCaptionsContent predefinedCaptionsContent;
    public PredefinedEmojisContent predefinedEmojisContent;
    public CustomChatInput customChatInput;
    public CanvasGroup canvasGroup;
    public RectTransform chatPanelViewRectTransform;

    /// <summary>
    /// Hidden and shown anchored positions; the panel moves 530 units along x between them.
    /// </summary>
    Vector2 startPosition = new Vector2(-265, 0);
    Vector2 endPosition = new Vector2(265, 0);


    void Awake()
    {
        // Height starts at zero while width is kept.
        chatPanelViewRectTransform.sizeDelta = new Vector2(chatPanelViewRectTransform.rect.width, 0);
    }

    public void onEnableChatPanelView(string subRoomId, SelectedRoomType roomType, int myChairIndex, List<ChatCaption> chatList, List<EmojiModel> emojiList)
    {
        gameObject.SetActive(true);

        chatPanelViewRectTransform.DOAnchorPos(endPosition, 0.5f).SetEase(Ease.InOutSine);

        predefinedCaptionsContent.onRenderChatList(subRoomId, roomType, myChairIndex, chatList);
        predefinedEmojisContent.onRenderEmojiList(subRoomId, roomType, myChairIndex, emojiList);
        customChatInput.onChatShow(subRoomId, roomType, myChairIndex);

        onSetToggleListener();
        onSetCloseButtonListener();

        // Setting isOn fires the listener only if it was false, so the page is also set directly
        // below.
        toggleSwitchButton.isOn = true;
        onSetPageAccordingToCurrentTab(toggleSwitchButton.isOn);
    }

    void onSetToggleListener()
    {
        toggleSwitchButton.onValueChanged.RemoveAllListeners();
        toggleSwitchButton.onValueChanged.AddListener((bool value) =>
        {
            onToggleValueChanged();
        });


    }

    void onToggleValueChanged()
    {
        onSetPageAccordingToCurrentTab(toggleSwitchButton.isOn);
    }


    void onSetPageAccordingToCurrentTab(bool isState)
    {

        onSetCanvas(predefinedCaptionsContent.predefinedChatsCanvasGroup, isState);
        onSetCanvas(predefinedEmojisContent.predefinedEmojiCanvasGroup, !isState);
        // The toggle image shows the page it switches to: the emoji sprite while chats are up.
        toggleImage.sprite = isState == true ? emojiToggleSprite : chatToggleSprite;
        headerText.text = isState == true ? "Chat" : "Emoji";
    }

    void onSetCanvas(CanvasGroup canvasGroup, bool isState)
    {
        // Convert.ToSingle gives 1 for true and 0 for false, so the group is either fully shown or
        // invisible and unclickable.
        canvasGroup.alpha = Convert.ToSingle(isState);
        canvasGroup.blocksRaycasts = isState;
    }

    /// <summary>
    /// Same as onSetCanvas but on the whole panel; ChatView uses it to hide the panel without
    /// sliding it out.
    /// </summary>
    public void onSetCanvasGroup(bool isState)
    {
        canvasGroup.alpha = Convert.ToSingle(isState);
        canvasGroup.blocksRaycasts = isState;
    }

    void onSetCloseButtonListener()
    {
        closeButton.onClick.RemoveAllListeners();
        closeButton.onClick.AddListener(onCloseButtonClicked);
    }

    void onCloseButtonClicked()
    {
        onDisablePanel();

    }

    public void onDisablePanel()
    {
        // Deactivation waits for the 0.5 second slide, so the panel is seen moving out.
        chatPanelViewRectTransform.DOAnchorPos(startPosition, 0.5f).SetEase(Ease.InOutSine).OnComplete(onDisbleComplete);
    }

    void onDisbleComplete()
    {
        gameObject.SetActive(false);
    }

}
