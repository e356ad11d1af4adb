/// <summary>
/// Multicast delegate of profile handlers. Broadcast hands one UserProfile to each subscriber in
/// order and does nothing while no handler is registered.
/// </summary>
public class UserProfileSubscription : Subscriber<UserProfileDelegate, UserProfile> {

    private UserProfileDelegate userProfileDelegates;

    public void Subscribe(UserProfileDelegate userProfileDelegate) {
        this.userProfileDelegates += userProfileDelegate;
    }

    public void Unsubscribe(UserProfileDelegate userProfileDelegate) {
        this.userProfileDelegates -= userProfileDelegate;
    }

    public void Broadcast(UserProfile userProfile) {
        if (this.userProfileDelegates != null) {
            this.userProfileDelegates(userProfile);
        }
    }
}
