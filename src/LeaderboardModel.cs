/*
 * Defines JSON shapes for leaderboard data, mapped by Newtonsoft attributes to snake_case keys.
 * The shapes are a global list and a country list of users, plus a record holding one user's
 * global and country rank. Nullable longs let absent numeric fields stay null instead of becoming
 * zero.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;

[Serializable]
public class LeaderboardModel
{
	[JsonProperty("global_list")]
	public List<LeaderboardUser> globalRankList;
	[JsonProperty("country_user_list")]
	public List<LeaderboardUser> countryUserRankList;
}

[Serializable]
public class LeaderboardRankModel
{
	[JsonProperty("user_id")]
	public string userId;
	[JsonProperty("global_rank")]
	public long? global_rank;
	[JsonProperty("global_country")]
	public string global_country;
	[JsonProperty("country_rank")]
	public long? country_rank;
	[JsonProperty("country")]
	public string country;
	[JsonProperty("country_code")]
	public string country_code;
}

[Serializable]
public class LeaderboardUser
{
	[JsonProperty("user_id")]
	public string userId;
	/// <summary>
	/// The JSON key "timezone" is stored in the field named time.
	/// </summary>
	[JsonProperty("timezone")]
	public string time;
	[JsonProperty("alias")]
	public string name;
	[JsonProperty("points")]
	public long? points;
	[JsonProperty("rank")]
	public long? rank;
	[JsonProperty("level")]
	public long? level;
	[JsonProperty("profile_pic")]
	public string profile_pic;
	/// <summary>
	/// A plain bool, so if the key is absent the field stays false.
	/// </summary>
	[JsonProperty("current_user")]
	public bool current_user;
	[JsonProperty("country_code")]
	public string country_code;
	[JsonProperty("country")]
	public string country;
}
