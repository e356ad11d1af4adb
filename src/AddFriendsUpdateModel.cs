/*
 * Maps the JSON key friend_request_result onto one RequestSentListModel.
 */
using Newtonsoft.Json;
using System;

[Serializable]
public class AddFriendsUpdateModel
{

    [JsonProperty("friend_request_result")]
    public RequestSentListModel friendRequestSentList;
}
