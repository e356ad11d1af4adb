/*
 * Deserializes a user_id_list message into a list of user id strings.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

[System.Serializable]
public class GameplayTimedoutState
{
    [JsonProperty("user_id_list")]
    public List<string> userIds;
}
