/*
 * Avatars payload as stored and as received: the avatar list plus the server's time stamp string.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

[Serializable]
public class AvatarsModel
{
	[JsonProperty(PropertyName = "avatars")]
	public List<AvatarModel> avatars;

	[JsonProperty(PropertyName = "time_stamp")]
	public string timeStamp;
}
