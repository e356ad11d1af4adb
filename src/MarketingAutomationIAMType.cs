/// <summary>
/// Upper-case string values for three kinds: offer, deep link and bonus.
/// </summary>
public class MarketingAutomationIAMType
{
	public const string offer = "OFFER";
	public const string deepLink = "DEEP_LINK";
	public const string bonus = "BONUS";
}
