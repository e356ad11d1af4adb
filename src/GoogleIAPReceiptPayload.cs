/*
 * Maps a Google receipt payload; its "json" entry lands in receipt, next to the signature.
 */
using Newtonsoft.Json;

public class GoogleIAPReceiptPayload
{
    [JsonProperty("json")]
    public string receipt;

    [JsonProperty("signature")]
    public string signature;
}
