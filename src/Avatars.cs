/*
 * A bare list of avatars under the "avatars" key, without the time stamp that AvatarsModel
 * carries.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

[Serializable]
public class Avatars
{
	[JsonProperty(PropertyName = "avatars")]
	public List<AvatarModel> avatars;
}
