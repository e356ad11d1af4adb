using DeltaDNA;

/// <summary>
/// Each value must equal the decision-point name set up in DeltaDNA. An unknown name returns no
/// engagement.
/// </summary>
public class MarketingAutomationDecisionPoint
{
	// This decision point is for testing purpose.
	public const string testDecisionPoint = "testDecisionPoint";
	public const string outOfChips = "outOfChips";
	public const string lobbyDecisionPoint = "lobbyDecisionPoint";
	public const string lobbyRegularOffer = "lobbyRegularOffer";

}
