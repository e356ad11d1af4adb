/// <summary>
/// Keeps a multicast delegate of friend-request update listeners: Subscribe adds a handler and
/// Unsubscribe removes one. Broadcast calls each handler with the update model and does nothing
/// when none are attached. Adding one handler twice makes it run twice per broadcast.
/// </summary>
public class BuddyListUpdateSubcription : Subscriber<BuddyListRequestUpdateDelegate, FriendRequestUpdateModel>
{

    BuddyListRequestUpdateDelegate buddyListRequestUpdateDelegate;

    public void Subscribe(BuddyListRequestUpdateDelegate buddyListRequestUpdateDelegate)
    {
        this.buddyListRequestUpdateDelegate += buddyListRequestUpdateDelegate;
    }

    public void Unsubscribe(BuddyListRequestUpdateDelegate buddyListRequestUpdateDelegate)
    {
        this.buddyListRequestUpdateDelegate -= buddyListRequestUpdateDelegate;
    }

    public void Broadcast(FriendRequestUpdateModel friendRequestUpdateModel)
    {
        if (buddyListRequestUpdateDelegate != null)
        {
            buddyListRequestUpdateDelegate(friendRequestUpdateModel);
        }
    }
}
