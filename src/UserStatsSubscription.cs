/// <summary>
/// Multicast delegate of user-stats handlers. Broadcast calls each subscriber in order with one
/// model and skips the call while none are registered.
/// </summary>
public class UserStatsSubscription : Subscriber<UserStatsDelegate, UserStatsModel> {

    private UserStatsDelegate userStatsDelegates;

    public void Subscribe(UserStatsDelegate userStatsDelegate) {
        this.userStatsDelegates += userStatsDelegate;
    }

    public void Unsubscribe(UserStatsDelegate userStatsDelegate) {
        this.userStatsDelegates -= userStatsDelegate;
    }

    public void Broadcast(UserStatsModel userStats) {
        if (this.userStatsDelegates != null) {
            this.userStatsDelegates(userStats);
        }
    }
}
