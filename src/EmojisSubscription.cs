/// <summary>
/// Multicast emoji listeners: Subscribe and Unsubscribe add or remove one, and Broadcast calls
/// each, skipping when none remain.
/// </summary>
public class EmojisSubscription : Subscriber<EmojisDelegate, EmojisModel>
{
    private EmojisDelegate emojisDelegate;

    public void Subscribe(EmojisDelegate emojisDelegate)
    {
        this.emojisDelegate += emojisDelegate;
    }

    public void Unsubscribe(EmojisDelegate emojisDelegate)
    {
        this.emojisDelegate -= emojisDelegate;
    }

    public void Broadcast(EmojisModel emojisModel)
    {
        if (this.emojisDelegate != null)
        {
            this.emojisDelegate(emojisModel);
        }
    }
}
