/*
 * Supplies the gifts model. getInitialGifts returns an empty GiftsModel. updateGifts reads a
 * server reply and, when the reply reports success, deserializes its "response" member into a
 * GiftsModel that replaces the one in the main model. Malformed JSON is logged, and the old model
 * is kept.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;
public class GiftUpdates
{
    public GiftUpdates()
    {
    }

    public static GiftsModel getInitialGifts()
    {
        GiftsModel giftsModel = new GiftsModel();
        return giftsModel;
    }

    public static void updateGifts(MainModel mainModel, ChannelResponse response)
    {
        JObject json = response.data;
        bool success = (bool)json["success"];
        if (success)
        {
            try
            {
                string jsonResponse = response.data["response"].ToString();
                GiftsModel gifts = JsonConvert.DeserializeObject<GiftsModel>(jsonResponse);
                // The fetched flag and the new model are both set only after deserialization
                // succeeds.
                mainModel.hasFetchedGifts = true;
                mainModel.giftsModel = gifts;
            }
            catch
            {
                Debug.LogError("Invalid Gifts JSON: " + response.data.ToString());
            }
        }
    }
}
