/*
 * Maps a JSON object's "gifts" array to a list of gift models.
 */
#region Using

using System;
using Newtonsoft.Json;
using System.Collections.Generic;

#endregion

[Serializable]
public class GiftsModel
{
	#region Fields

	/// <summary>
	/// Stays null when the JSON has no "gifts" key.
	/// </summary>
	[JsonProperty("gifts")]
	public List<GiftModel> gifts;

	#endregion
}
