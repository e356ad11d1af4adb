/*
 * Maps the JSON keys id and email onto two string fields.
 */
using System;
using Newtonsoft.Json;

[Serializable]
public class FBUserDetails {

	[JsonProperty("id")]
	public string facebookId;
	[JsonProperty("email")]
	public string email;
}
