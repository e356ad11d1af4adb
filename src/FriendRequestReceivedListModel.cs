/*
 * JSON shape of the received friend-request list, with its time stamp and a flag read from the
 * is_durty key.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using System;

[Serializable]
public class FriendRequestReceivedListModel
{
    [JsonProperty("receive_list_request")]
    public List<RequestReceiveListModel> friendRequestReceivedList;

    [JsonProperty("time_stamp")]
    public string timeStamp;

    [JsonProperty("is_durty")]
    public bool isDurty;
}
