/*
 * Deserializes one seat: its state string and, under chair_info, the seated player's details.
 */
using Newtonsoft.Json;

[System.Serializable]
public class Chair
{
    [JsonProperty("chair_state")]
    public string chairState;

    [JsonProperty("chair_info")]
    public ChairPlayer chairInfo;
}
