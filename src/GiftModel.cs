/*
 * One gift read from JSON (name, image URL, ID and an optional chip cost). giftSprite and
 * isDownloaded are filled in at runtime after the image loads.
 */
using System;
using UnityEngine;

[Serializable]
public class GiftModel
{
    [Newtonsoft.Json.JsonProperty("name")]
    public string giftName;

    [Newtonsoft.Json.JsonProperty("img")]
    public string giftURL;

    [Newtonsoft.Json.JsonProperty("id")]
    public string giftID;

    [Newtonsoft.Json.JsonProperty("chips_to_deduct")]
    public int? chipsToDeduct;

    public Sprite giftSprite;

    public bool isDownloaded;
}
