/// <summary>
/// Ten string constants for tag names. Each value is the lower-case, underscore-separated form of
/// its constant's name, so InvitedTable gives invited_table.
/// </summary>
public class MarketingAutomationEventTagName
{
	public const string Purchased = "purchased";
	public const string InvitedTable = "invited_table";
	public const string Referred = "referred";
	public const string BeenReferred = "been_referred";
	public const string Registered = "registered";
	public const string FacebookLoggedIn = "facebook_logged_in";
	public const string FeedbackGiven = "feedback_given";
	public const string MobilePlay = "mobile_play";
	public const string Level = "level";
	public const string Achievements = "achievements";
}
