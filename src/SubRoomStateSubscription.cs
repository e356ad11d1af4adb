/// <summary>
/// Keeps a multicast delegate of listeners. Subscribe and Unsubscribe combine and remove handlers,
/// and Broadcast calls each remaining handler with the message in the order they were added, doing
/// nothing when none remain.
/// </summary>
public class SubRoomStateSubscription : Subscriber<SubRoomStateDelegate, SubRoomStateMessage> {
    private SubRoomStateDelegate subRoomStateDelegates;

    public void Subscribe(SubRoomStateDelegate subRoomStateDelegate) {
        this.subRoomStateDelegates += subRoomStateDelegate;
    }

    public void Unsubscribe(SubRoomStateDelegate subRoomStateDelegate) {
        this.subRoomStateDelegates -= subRoomStateDelegate;        
    }    

    public void Broadcast(SubRoomStateMessage subRoomStateMessage) {
        if (this.subRoomStateDelegates != null) {
            this.subRoomStateDelegates(subRoomStateMessage);
        }
    }
}
