/*
 * Holds a user's profile read from JSON, together with the picture download state, and checks
 * whether the gold or chip balance covers a required amount.
 */
using Newtonsoft.Json;
using UnityEngine;

[System.Serializable]
public class UserProfile
{
    [JsonProperty("user_id")]
    public string userId;

    [JsonProperty("alias")]
    public string alias;

	[JsonProperty("chips")]
	public long? chips;

    [JsonProperty("golds")]
    public long? golds;

    [JsonProperty("profile_pic_url")]
	public string profilePictureURL;

    /// <summary>
    /// These three fields have no JsonProperty name, unlike the fields above.
    /// </summary>
    public Sprite profilePicSprite;
    public bool isDownloaded;
    public string currentProfilePictureURL;

    /// <summary>
    /// A null requirement always passes; an unknown balance always fails. Equal amounts pass.
    /// </summary>
    public bool hasEnoughGolds(long? goldsRequired){
        if(!goldsRequired.HasValue){
            return true;
        }

        if(!this.golds.HasValue){
            return false;
        }

        return this.golds >= goldsRequired.Value;

    }

    /// <summary>
    /// Uses the same rules as hasEnoughGolds. For example, 100 chips against a requirement of 100
    /// returns true, null chips return false, and a null requirement returns true.
    /// </summary>
    public bool hasEnoughChips(long? chipsRequired){
        if(!chipsRequired.HasValue){
            return true;
        }

        if(!this.chips.HasValue){
            return false;
        }

        return this.chips >= chipsRequired.Value;

    }
}
