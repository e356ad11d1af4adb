/*
 * One tappable predefined chat caption: rendering wires its button, and a tap sends the caption to
 * the sub room, hides the chat view and raises a static event.
 */
using UnityEngine;
using UnityEngine.UI;


public class ChatItem : MonoBehaviour
{
    [SerializeField] Button button;
    [SerializeField] Text caption;
    public delegate void ChatMessageSend(int fromChairIndex, int chairIndex, string chatMessage);
    public static ChatMessageSend onChatMessageSend;

    public void Render(string subRoomId, SelectedRoomType roomType, int myChairIndex, ChatCaption chatCaption)
    {
        // Clearing first keeps a re-rendered item from sending once per earlier Render call.
        button.onClick.RemoveAllListeners();
        button.onClick.AddListener(() =>
        {
            OnChatCaptionClicked(subRoomId, roomType, myChairIndex, chatCaption);
        });
        RenderTextView(caption, chatCaption.caption);
    }

    /// <summary>
    /// Swallows NullTextLabelException so a missing label does not stop rendering.
    /// </summary>
    void RenderTextView(Text text, string message)
    {
        try
        {
            TextView.Render(text, message);
        }
        catch (NullTextLabelException)
        {

        }
    }

    void OnChatCaptionClicked(string subRoomId, SelectedRoomType roomType, int myChairIndex, ChatCaption chatCaption)
    {
        SubRoomChannel.sendChat(subRoomId, myChairIndex, chatCaption.caption, roomType);
        EffectsUpdates.BroadcastHideChatViewAnimation();
        

        if (onChatMessageSend != null)
        {
            // Sender and target chair are both the local chair.
            onChatMessageSend(myChairIndex, myChairIndex, chatCaption.caption);
        }
    }
}
