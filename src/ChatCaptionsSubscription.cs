/// <summary>
/// Keeps a multicast delegate of caption listeners; Subscribe and Unsubscribe add or remove one,
/// and Broadcast calls each with the model, doing nothing while none are subscribed.
/// </summary>
public class ChatCaptionsSubscription : Subscriber<ChatCaptionsDelegate, ChatCaptionsModel>
{
    private ChatCaptionsDelegate chatCaptionsDelegates;

    public void Subscribe(ChatCaptionsDelegate chatCaptionsDelegate)
    {
        this.chatCaptionsDelegates += chatCaptionsDelegate;
    }

    public void Unsubscribe(ChatCaptionsDelegate chatCaptionsDelegate)
    {
        this.chatCaptionsDelegates -= chatCaptionsDelegate;
    }

    public void Broadcast(ChatCaptionsModel chatCaptionsModel)
    {

        if (this.chatCaptionsDelegates != null)
        {
            this.chatCaptionsDelegates(chatCaptionsModel);
        }
    }
}
