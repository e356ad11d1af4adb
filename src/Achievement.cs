/*
 * Holds one achievement definition as Newtonsoft reads it from JSON, mapping snake_case keys such
 * as rule_type onto fields. The reward amounts are nullable, so a key missing from the JSON stays
 * null instead of becoming zero.
 */
using System;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

[Serializable]
public class Achievement
{
	[JsonProperty(PropertyName="uid")]
	public string uid;

	[JsonProperty(PropertyName="name")]
	public string name;

	[JsonProperty(PropertyName="rule_type")]
	public string ruletype;

	[JsonProperty(PropertyName="description")]
	public string description;

	/// <summary>
	/// Null when the JSON has no chips key; the views treat null and zero alike and hide the
	/// amount.
	/// </summary>
	[JsonProperty(PropertyName="chips")]
	public long? chips;

	[JsonProperty(PropertyName="golds")]
	public long? golds;

	[JsonProperty(PropertyName="locked_big_image_url")]
	public string lockedBigImageURL;

	[JsonProperty(PropertyName="unlocked_big_image_url")]
	public string unlockedBigImageURL;

	[JsonProperty(PropertyName="locked_small_image_url")]
	public string lockedSmallImageURL;

	[JsonProperty(PropertyName="unlocked_small_image_url")]
	public string unlockedSmallImageURL;
}
