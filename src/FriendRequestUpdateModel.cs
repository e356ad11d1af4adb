/*
 * One friend-request status change read from JSON: the user, the friend and the new status.
 */
using Newtonsoft.Json;
using System;

[Serializable]
public class FriendRequestUpdateModel
{
    [JsonProperty("user_id")]
    public string userId;

    [JsonProperty("status")]
    public string status;

    [JsonProperty("friend_user_id")]
    public string friendUserId;
}
