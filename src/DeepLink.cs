/*
 * Plain data carriers and string tables with no logic beyond field assignment: credit and redeem
 * models built in code, a transaction model read from JSON through its JsonProperty keys, and
 * constant names for promotional purchase links and screens.
 */
using UnityEngine;
using Newtonsoft.Json;
using System.Collections.Generic;

public class BranchCreditPointsModel
{
	public int credits = 0;
	public string bucket;

	public BranchCreditPointsModel (int credits, string bucket)
	{
		this.credits = credits;
		this.bucket = bucket;
	}

}

public class BranchDeepLinkModel
{
	public string branchDeepLinkIdentifier;

	public BranchDeepLinkModel (string branchDeepLinkIdentifier)
	{
		this.branchDeepLinkIdentifier = branchDeepLinkIdentifier;
	}
}

[System.Serializable]
public class BranchTransactionModel
{
	[JsonProperty("date")]
	public string date;

	[JsonProperty("id")]
	public string id;

	[JsonProperty("bucket")]
	public string bucket;

	/// <summary>
	/// type and amount are nullable, so a missing or null JSON value leaves them null instead of 0.
	/// </summary>
	[JsonProperty("type")]
	public long? type;

	[JsonProperty("amount")]
	public long? amount;
}

public class BranchRedeemPointsModel
{
	/// <summary>
	/// Each entry pairs a credit amount with its bucket; the list is null until something assigns
	/// it.
	/// </summary>
	public List<BranchCreditPointsModel> branchCreditPointsModel;
}

public class DeepLinkConstants
{
	public const string androidIAPPromotional = "android-iap-promotional";
	public const string appleIAPPromotional = "apple-iap-promotional";
}

public class GAScreenNames
{
	public const string SplashScreen = "SPLASH_SCREEN";
	public const string LobbyScreen = "LOBBY_SCREEN";
	public const string GameplayScreen = "GAMEPLAY_SCREEN";
	public const string IAPScreen = "IAP_SCREEN";
	public const string UserProfileScreen = "USER_PROFILE_SCREEN";
	public const string SettingsScreen = "SETTINGS_SCREEN";
	public const string SlotScreen = "SLOT_MACHINE_SCREEN";
	public const string FortuneScreen = "FORTUNE_WHEEL_SCREEN";
	public const string LeaderboardScreen = "LEADERBOARD_SCREEN";
}
