/**
 * Model class for the the Welcome Bonus pop up view.
 * This will holds information about the welcome bonus.
 * */
public class ReferralWelcomeBonusPopUpModel 
{
	/// <summary>
	/// The bonus fields are nullable, so an absent value differs from zero.
	/// </summary>
	public long? welcomeBonusFreeChips;
	
	public long? welcomeBonusFreeGolds;

	public long? firtFbConnectBonusFreeChips;
	
	public long? firtFbConnectBonusFreeGolds;

	public bool showReferralBonusView;

	public int? referredCredits;
}
