/*
 * While enabled, receives chat broadcasts from TableView and keeps only those whose sender maps to
 * this seat after ChairReorder. It shows them one at a time in a balloon. canShowChat gates the
 * queue: Update shows one message and ResetChatView reopens the gate 2 s later, so a burst of
 * messages plays out at 2-second intervals.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ChairChatMessageView : MonoBehaviour
{
    public ChairIndexController chairIndexController;
    public ChatMessageBallonView chatMessageBallon;
    public Text chatMessageText;

    Queue<ServerChat> chatsQueue = new Queue<ServerChat>();

    bool canShowChat = true;

    void OnEnable()
    {
        TableView.onChatMessageReceived += onChatMessage;
    }

    void OnDisable()
    {
        TableView.onChatMessageReceived -= onChatMessage;
    }

    public void onChatMessage(ServerChat chat)
    {
        // Maps the sender's chair index into this client's seat order so it can be compared with
        // this view's chairIndex.
        int? reorderedChairIndex = ChairReorder.reorderChairIndex(chat.myChairIndex, chat.fromChairIndex, chat.totalChairs);

        if (reorderedChairIndex == chairIndexController.chairIndex && reorderedChairIndex != null && chat != null)
        {
            chatsQueue.Enqueue(chat);
        }
    }

    void Update()
    {
        if (chatsQueue != null && chatsQueue.Count > 0 && canShowChat)
        {
            canShowChat = false;
            ServerChat sc = chatsQueue.Dequeue();
            string chatMessage = sc.message;
            RenderTextView(chatMessageText, chatMessage);
            chatMessageBallon.Enable();
            // Only the gate is reset after 2 s; the balloon itself is not hidden here.
            Invoke("ResetChatView", 2f);
        }
    }

    public void ResetChatView()
    {
        canShowChat = true;
    }

    void RenderTextView(Text textLabel, string text)
    {
        try
        {
            TextView.Render(textLabel, text);
        }
        catch (NullTextLabelException ex)
        {

        }
    }
}
