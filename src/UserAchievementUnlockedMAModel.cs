/*
 * Builds a DeltaDNA "achievement" GameEvent for an unlocked achievement. The achievementID and
 * achievementName parameters are added only when they are non-empty, and the uid is also kept in
 * achievementUID.
 */
using DeltaDNA;

public class UserAchievementUnlockedMAModel
{
	
	public string achievementUID;
	public GameEvent gameEvent;

	public UserAchievementUnlockedMAModel(Achievement achievement)
	{
		gameEvent = new GameEvent ("achievement");

		// An empty uid adds no ID parameter and leaves achievementUID null.
		if (!string.IsNullOrEmpty (achievement.uid)) {
			gameEvent.AddParam ("achievementID", achievement.uid);
			achievementUID = achievement.uid;
		}
		if (!string.IsNullOrEmpty (achievement.name)) {
			gameEvent.AddParam ("achievementName", achievement.name);
		}
	}
}
