/*
 * One avatar entry from JSON (id and image URL) plus a sprite and a downloaded flag that
 * AvatarItemView fills in at runtime.
 */
using System;
using Newtonsoft.Json;
using UnityEngine;

[Serializable]
public class AvatarModel
{
	[JsonProperty(PropertyName = "id")]
	public string avatarID;

	[JsonProperty(PropertyName = "img")]
	public string avatarURL;

	public Sprite avatarSprite;

	public bool isDownloaded;
}
