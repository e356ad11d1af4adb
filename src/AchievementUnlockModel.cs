/// <summary>
/// Holds one unlocked achievement's id, name, description, nullable chip and gold amounts, and
/// image URLs.
/// </summary>
public class AchievementUnlockModel
{
    public string uid;
    public string name;
    public string description;
    public long? chips;
    public long? golds;
    public string unlockedBigImageURL;
    public string unlockedSmallImageURL;
}
