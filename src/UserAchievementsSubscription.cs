/// <summary>
/// Keeps a multicast delegate of achievements-model handlers. Broadcast passes one model to each
/// registered handler in subscription order and is skipped while the field is null because nothing
/// is subscribed.
/// </summary>
public class UserAchievementsSubscription : Subscriber<UserAchievementsDelegate, UserAchievementsModel> {

    private UserAchievementsDelegate userAchievementsDelegates;

    public void Subscribe(UserAchievementsDelegate userAchievementsDelegate) {
        this.userAchievementsDelegates += userAchievementsDelegate;
    }

    public void Unsubscribe(UserAchievementsDelegate userAchievementsDelegate) {
        this.userAchievementsDelegates -= userAchievementsDelegate;
    }

    public void Broadcast(UserAchievementsModel userAchievementsModel) {
        if (this.userAchievementsDelegates != null) {
            this.userAchievementsDelegates(userAchievementsModel);
        }
    }
}
