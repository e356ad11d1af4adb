/*
 * Server reply to a Facebook login; isNewUser has no JSON key attribute and is filled in by the
 * login controller after deserialising.
 */
using System;
using Newtonsoft.Json;

[Serializable]
public class FacebookLoginSuccessModel {
	[JsonProperty("user_id")]
	public string userId;
	[JsonProperty("token_type")]
	public string tokenType;
	[JsonProperty("token")]
	public string token;
	[JsonProperty("fb_first_login")]
	public bool isFirstLogin;
	public bool isNewUser;
}
