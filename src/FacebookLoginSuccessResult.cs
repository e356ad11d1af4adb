/*
 * Fields of a Facebook login result, each mapped from a snake_case JSON key; permissions and
 * declined permissions are single strings, and the two timestamps are longs.
 */
using System;
using Newtonsoft.Json;

[Serializable]
public class FacebookLoginSuccessResult {
	[JsonProperty("access_token")]
	public string accessToken;
	[JsonProperty("key_hash")]
	public string keyHash;
	[JsonProperty("permissions")]
	public string permissions;
	[JsonProperty("opened")]
	public bool opened;
	[JsonProperty("expiration_timestamp")]
	public long expirationTimestamp;
	[JsonProperty("last_refresh")]
	public long lastRefresh;
	[JsonProperty("user_id")]
	public string userId;
	[JsonProperty("declined_permissions")]
	public string declinedPermissions;
}
