/*
 * Converts a channel reply into a SubRoomListModel, returning null when the server reports failure
 * or the payload cannot be deserialized.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;


public class SubRoomListUpdates
{

    public SubRoomListUpdates() { }

    public static SubRoomListModel updateSubRoomList(ChannelResponse response)
    {

        JObject jsonObject = response.data;
        // This cast runs outside the try, so a missing or non-boolean "success" is not caught
        // below.
        bool success = (bool)jsonObject["success"];

        if (success)
        {
            try
            {
                string jsonString = (response.data["response"]).ToString();

                SubRoomListModel subRoomlistModel = JsonConvert.DeserializeObject<SubRoomListModel>(jsonString);


                return subRoomlistModel;
            }
            catch
            {
                // The whole response data is logged, not just the "response" part, so the raw
                // reply can be inspected.
                Debug.LogError("Invalid Sub Room List JSON: " + response.data.ToString());
                return null;
            }
        }
        else
        {
            return null;
        }

    }

}
