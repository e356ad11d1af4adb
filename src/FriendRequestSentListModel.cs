/*
 * JSON shape of the sent friend-request list, together with its time stamp and is_durty flag.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using System;

[Serializable]
public class FriendRequestSentListModel
{
    [JsonProperty("sent_list_request")]
    public List<RequestSentListModel> friendRequestSentList;

    [JsonProperty("time_stamp")]
    public string timeStamp;

    [JsonProperty("is_durty")]
    public bool isDurty;
}
