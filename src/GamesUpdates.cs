/*
 * Turns a games channel response into the main model's GamesModel. updateRooms reads the "success"
 * flag and, only when it is true, deserializes the "response" subtree and replaces
 * mainModel.gamesModel; if deserialization fails, the old model stays. getInitialGamesModel
 * supplies an empty model whose tournaments and cash games are null.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

public class GamesUpdates
{

    public static GamesModel getInitialGamesModel()
    {
        GamesModel gamesModel = new GamesModel();
        return gamesModel;
    }

    public static void updateRooms(MainModel mainModel, ChannelResponse response)
    {
        JObject data = response.data;
        // This cast is outside the try, so a missing or non-boolean flag throws to the caller.
        bool success = (bool)data["success"];
        if (success)
        {
            try
            {
                string gamesJSON = data["response"].ToString();
                Debug.Log("games json is " + gamesJSON);
                GamesModel gamesModel = JsonConvert.DeserializeObject<GamesModel>(gamesJSON);
                mainModel.gamesModel = gamesModel;
            }
            catch
            {
                // Logs the whole data object, not only its "response" part.
                Debug.LogError("Invalid Games JSON: " + response.data.ToString());
            }
        }
    }
}
