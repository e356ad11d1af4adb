/// <summary>
/// Multicast delegate of handlers for a newly unlocked achievement uid. Subscribe appends a
/// handler, Unsubscribe removes its last added occurrence, and Broadcast calls each handler in
/// order on the caller's thread. Broadcast does nothing while none are registered, and a handler
/// that throws stops the ones after it.
/// </summary>
public class UserAchievementNewUnlockedSubscription : Subscriber<UserAchievementNewUnlockedDelegate, string> {
    private UserAchievementNewUnlockedDelegate userAchievementNewUnlockedDelegates;

    public void Subscribe(UserAchievementNewUnlockedDelegate userAchievementNewUnlockedDelegate) {
        this.userAchievementNewUnlockedDelegates += userAchievementNewUnlockedDelegate;
    }

    public void Unsubscribe(UserAchievementNewUnlockedDelegate userAchievementNewUnlockedDelegate) {
        this.userAchievementNewUnlockedDelegates -= userAchievementNewUnlockedDelegate;
    }

    public void Broadcast(string achievementUID) {
        if (this.userAchievementNewUnlockedDelegates != null) {
            this.userAchievementNewUnlockedDelegates(achievementUID);
        }
    }
}
