/*
 * Reads the updated_status object from a channel reply and stores it as the main model's
 * friend-request update. A missing key or bad JSON is swallowed, so the previous update stays in
 * place.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class UpdateFriendRequest
{
    public static void updateFriendsRequest(MainModel mainModel, ChannelResponse response)
    {
        UnityEngine.Debug.Log("Update Friends Request: " + response.data.ToString());

        try
        {
            string friendsRequest = response.data["response"]["updated_status"].ToString();
            FriendRequestUpdateModel friendRequestUpdateModel = JsonConvert.DeserializeObject<FriendRequestUpdateModel>(friendsRequest);
            mainModel.friendRequestUpdateModel = friendRequestUpdateModel;
        }
        catch
        {

        }
    }
}
