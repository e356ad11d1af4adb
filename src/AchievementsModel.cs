/*
 * Top-level achievements payload: the list plus the server's time stamp string, with a lookup by
 * uid.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

[Serializable]
public class AchievementsModel
{
	[JsonProperty(PropertyName="achievements")]
	public List<Achievement> achievements;

	[JsonProperty(PropertyName="time_stamp")]
	public string timeStamp;

	public Achievement getAchievementByUid(string uid)
	{
		// Linear scan that returns the first match, or null if none; it expects achievements to be
		// non-null.
		foreach (Achievement achieve in achievements)
		{
			if (achieve.uid == uid) return achieve;
		}
		return null;
	}
}
