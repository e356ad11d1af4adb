/// <summary>
/// String constants used as event parameter keys, grouped by topic: balances and game stats,
/// levels, transactions, achievements and rewards, profile, rooms, IAP, gifts and contact IDs.
/// Every value equals its constant's name except gettingEnoughChips and gettingEnoughGolds. Because
/// they are const, the values are copied into calling code when it is compiled.
/// </summary>
public class MarketingAutomationEventParams
{
	public const string userChips = "userChips";
	public const string userGolds = "userGolds";
	public const string userCountryLeaderboardRank = "userCountryLeaderboardRank";
	public const string userGlobalLeaderboardRank = "userGlobalLeaderboardRank";
	public const string cashGameBestHand = "cashGameBestHand";
	public const string cashGameBiggestPotWon = "cashGameBiggestPotWon";
	public const string cashGamesPlayed = "cashGamesPlayed";
	public const string cashGamesWon = "cashGamesWon";
	public const string tournamentGameBestHand = "tournamentGameBestHand";
	public const string tournamentGameBiggestWin = "tournamentGameBiggestWin";
	public const string tournamentGamesPlayed = "tournamentGamesPlayed";
	public const string tournamentGamesWon = "tournamentGamesWon";

	public const string userLevel = "userLevel";
	public const string userXP = "userXP";
	public const string userXPRequired = "userXPRequired";
	public const string levelUpName = "levelUpName";

	public const string transactionServer = "transactionServer";
	public const string transactionID = "transactionID";
	public const string transactionReceipt = "transactionReceipt";
	public const string transactionReceiptSignature = "transactionReceiptSignature";
	public const string transactionType = "transactionType";
	public const string productsSpent = "productsSpent";
	public const string productID = "productID";
	public const string productsReceived = "productsReceived";
	public const string transactionName = "transactionName";
	/// <summary>
	/// GAEventProcessor reads this key from a failed purchase's eventParams dictionary and uses its
	/// value as the label of the Fail_Purchase hit. If the key is missing, that hit is dropped.
	/// </summary>
	public const string transactionFailureReason = "transactionFailureReason";

	public const string achievementID = "achievementID";
	public const string achievementName = "achievementName";
	public const string reward = "reward";
	public const string rewardName = "rewardName";
	public const string rewardProducts = "rewardProducts";

	public const string userClaimedWelcomeBonus = "userClaimedWelcomeBonus";
	public const string userAliasName = "userAliasName";
	public const string userProfilePicUrl = "userProfilePicUrl";

	public const string feedbackValue = "feedbackValue";

	/// <summary>
	/// GAEventProcessor does not use these keys; it reads winAmount from its JObject payload
	/// instead.
	/// </summary>
	public const string slotMachineWinningAmount = "slotMachineWinningAmount";
	public const string fortuneWheelWinningAmount = "fortuneWheelWinningAmount";

	public const string fbLoggedIn = "fbLoggedIn";
	public const string pushNotificationToken = "pushNotificationToken";
	/// <summary>
	/// Unlike every other key here, these values are the short words Chips and Golds rather than
	/// the constant names.
	/// </summary>
	public const string gettingEnoughChips = "Chips";
	public const string gettingEnoughGolds = "Golds";

	public const string screenName = "screenName";
	public const string avatarID = "avatarID";
	public const string userID = "userID";

	public const string roomType = "roomType";
	public const string roomID = "roomID";
	public const string winningValue = "winningValue";
	public const string winningGolds = "winningGolds";
	public const string chairRank = "chairRank";

	public const string iapName = "iapName";
	public const string iapID = "iapID";

	/// <summary>
	/// GAEventProcessor reads bettingChips and bettingGolds instead of these keys.
	/// </summary>
	public const string slotMachineBettingChips = "slotMachineBettingChips";
	public const string fortuneWheelBettingGolds = "fortuneWheelBettingGolds";

	public const string musicPlayerView = "musicPlayerView";

	public const string parentView = "parentView";

	public const string giftID = "giftID";
	public const string subRoomID = "subRoomID";
	public const string giftFrom = "giftFrom";
	public const string giftTo = "giftTo";
	public const string isDisabled = "isDisabled";

	public const string emailId = "emailId";
	public const string facebookId = "facebookId";
}
