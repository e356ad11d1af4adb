/*
 * Opens and closes the chat panel in response to pub-sub and static events. Captions arrive
 * through the CHAT_CAPTIONS subscription, and emojis are read from the main model on enable; a
 * CHATS pop-up request then creates the panel once and shows it with both lists. Any sent caption,
 * emoji or custom message, or closing the custom input, slides the panel out. Game-state updates
 * hide or restore it around the local player's turn, and a gameplay timeout closes it.
 */
using System.Collections.Generic;
using UnityEngine;
public class ChatView : MonoBehaviour
{
    ChatPanelView chatPanelView;
    ChatCaptionsDelegate chatCaptionsDelegate;
    PopUpDelegate popUpDelegate;
    List<ChatCaption> chatCaptions;
    List<EmojiModel> emojis;

    /// <summary>
    /// Set by the timeout event and consumed by the next Update.
    /// </summary>
    bool isGameplayTimeOut = false;

    void OnEnable()
    {
        // The delegate instance is kept so OnDisable can unsubscribe the same one.
        chatCaptionsDelegate = new ChatCaptionsDelegate(onChatCaptionsUpdate);
        ChatItem.onChatMessageSend += onChatMessageSent;
        EmojiItem.onEmojiMessageSend += onEmojiMessageSent;
        CustomChatInput.onChatMessageSend += onChatMessageSent;
        CustomChatInput.onCustomChatOpened += onCustomChatOpened;
        CustomChatInput.onCustomChatClosed += onCustomChatClosed;
        PubSub.Subscribe(PubSubSubscriptionsType.CHAT_CAPTIONS, chatCaptionsDelegate);


        popUpDelegate = new PopUpDelegate(onPopUpRequest);

        PubSub.Subscribe(PubSubSubscriptionsType.POP_UP, popUpDelegate);

        TableView.onCurrentPlayerGameState += onCurrentPlayerGameStateUpdate;
        TableView.onGameplayTimedout += onGameplayTimedout;

        onEmojisUpdate();
    }

    void OnDisable()
    {
        CustomChatInput.onCustomChatClosed -= onCustomChatClosed;

        CustomChatInput.onCustomChatOpened -= onCustomChatOpened;
        ChatItem.onChatMessageSend -= onChatMessageSent;
        EmojiItem.onEmojiMessageSend -= onEmojiMessageSent;

        CustomChatInput.onChatMessageSend -= onChatMessageSent;
        PubSub.Unsubscribe(PubSubSubscriptionsType.CHAT_CAPTIONS, chatCaptionsDelegate);
        PubSub.Unsubscribe(PubSubSubscriptionsType.POP_UP, popUpDelegate);

        TableView.onCurrentPlayerGameState -= onCurrentPlayerGameStateUpdate;
        TableView.onGameplayTimedout -= onGameplayTimedout;
    }

    public void onPopUpRequest(PopUpModel popUpModel)
    {
        if (popUpModel.popUpType == PopUpType.CHATS)
        {
            // data is cast to ChatPopUpModel, so a CHATS request must carry one.
            EnableChatPanelView((ChatPopUpModel)popUpModel.data);
        }
    }


    public void onChatCaptionsUpdate(ChatCaptionsModel chatCaptionsModel)
    {
        // An empty update keeps the previous captions.
        if (chatCaptionsModel == null || chatCaptionsModel.chatCaptions == null)
        {
            return;
        }
        chatCaptions = chatCaptionsModel.chatCaptions;
    }

    public void onEmojisUpdate()
    {
        emojis = MainUpdates.instance.mainModel.emojisModel.emojis;
    }

    public void EnableChatPanelView(ChatPopUpModel chatPopUpModel)
    {
        // Until both captions and emojis are known, a chat request does nothing.
        if (chatCaptions != null && emojis != null)
        {
            if (chatPanelView == null)
            {
                // Created only on first use and reused after that, as a child of this object.
                chatPanelView = RuntimeObjectGenetor.GenerateAndAssignComponent<ChatPanelView>("ChatPanelView", transform);
            }
            chatPanelView.onEnableChatPanelView(chatPopUpModel.subRoomId, chatPopUpModel.roomType, chatPopUpModel.myChairIndex, chatCaptions, emojis);
        }
    }

    public void onCustomChatOpened()
    {
    }
    public void onCustomChatClosed()
    {
        chatPanelView.onDisablePanel();
    }
    public void onChatMessageSent(int fromChairIndex, int chairIndex, string message)
    {
        chatPanelView.onDisablePanel();
    }

    public void onEmojiMessageSent(int fromChairIndex, int chairIndex, string message)
    {
        chatPanelView.onDisablePanel();
    }

    void onCurrentPlayerGameStateUpdate(SubRoomState state, ChairsRenderingData chairsRenderingData)
    {
        // Runs only for a seated local player once the panel exists.
        if (state.myChairIndex != null && chatPanelView != null)
        {
            // While the current chair has actions to take, the open panel is made invisible and
            // unclickable but stays active.
            if (state.currentChair.possibleActions != null  && state.currentChair.possibleActions.Count > 0 && 
                chatPanelView.gameObject.activeInHierarchy)
            {
                chatPanelView.onSetCanvasGroup(false);
            }
            else if (state.currentChair.possibleActions == null && 
                chatPanelView.gameObject.activeInHierarchy && 
                chatPanelView.canvasGroup.alpha == 0)
            {
                // Restores a hidden panel when the current chair has no action list.
                chatPanelView.onSetCanvasGroup(true);
            }
            else if (state.currentChair.possibleActions != null && state.currentChair.possibleActions.Count==0 && 
                chatPanelView.gameObject.activeInHierarchy && 
                chatPanelView.canvasGroup.alpha == 0)
            {
                // Same restore when the action list is empty.
                chatPanelView.onSetCanvasGroup(true);
            }
        }
    }

    void onGameplayTimedout()
    {
        isGameplayTimeOut = true;
    }

    void Update()
    {
        // The flag is cleared even if no panel is open, so each timeout closes the panel at most
        // once.
        if (isGameplayTimeOut)
        {
            if (chatPanelView != null)
            {
                if (chatPanelView.gameObject.activeInHierarchy)
                {
                    chatPanelView.onSetCanvasGroup(true);
                    chatPanelView.onDisablePanel();
                }
            }
            isGameplayTimeOut = false;
        }
    }
}
