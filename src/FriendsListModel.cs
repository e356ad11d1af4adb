/*
 * JSON shape of a friends list reply, also reused to hold one page of friends.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using System;

[Serializable]
public class FriendsListModel
{
    [JsonProperty("friends_list")]
    public List<FriendListModel> friendList;

    [JsonProperty("time_stamp")]
    public string timeStamp;

    [JsonProperty("is_durty")]
    public bool isDurty;

}
