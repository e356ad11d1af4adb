/*
 * Holds an in-app message's action type and subtype, read from the JSON keys inGameActionType and
 * inGameActionSubType, plus string codes for message actions.
 */
using UnityEngine;
using Newtonsoft.Json;

[System.Serializable]
public class InAppMessageModel
{
	[JsonProperty("inGameActionType")]
	public InAppMessageType inGameActionType;

	[JsonProperty("inGameActionSubType")]
	public InAppMessageSubType inGameActionSubType;
}

public class InAppMessageAction
{
	public const string enablePushNotificationAction = "enable_push_notification";
	public const string doFBLogin = "login_fb";
	public const string shareAndInvite = "share_and_invite";
	public const string rateApp = "rate_app";
	public const string updateApp = "version_update";
	public const string watchVideo = "watch_video";
}
