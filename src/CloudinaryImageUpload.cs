using Newtonsoft.Json;

/// <summary>
/// The part of the image host's upload answer the share panels read: where the picture now is.
/// </summary>
[System.Serializable]
public class CloudinaryImageUpload {
    [JsonProperty ("url")]
    public string url;

    [JsonProperty ("secure_url")]
    public string secureUrl;
}
