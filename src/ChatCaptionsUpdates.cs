/*
 * Supplies chat captions, either as a built-in starter set or as one parsed from a server channel
 * response into the main model.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using UnityEngine;
public class ChatCaptionsUpdates
{
    /// <summary>
    /// Array position becomes the caption id in getInitialChatCaptions.
    /// </summary>
    private static string[] allMsg = new string[]
    {
        "Hi",
        "Well Played",
        "Lost All Money",
        "I'm out",
        "Welcome back",
        "Hello All",
        "I'm back",
        "Hi All",
        "Bonjour",
        "Astalavista"
    };


    public static ChatCaptionsModel getInitialChatCaptions()
    {
        ChatCaptionsModel chatCaptionsModel = new ChatCaptionsModel();

        chatCaptionsModel.chatCaptions = new List<ChatCaption>();
        for (int i = 0; i < allMsg.Length; i++)
        {
            ChatCaption chatCaptionObject = new ChatCaption();
            // Ids are the index as text, so the ten entries get ids "0" to "9".
            chatCaptionObject.id = i.ToString();
            chatCaptionObject.caption = allMsg[i];
            chatCaptionsModel.chatCaptions.Add(chatCaptionObject);
        }

        return chatCaptionsModel;
    }

    public static void updateChatCaptions(MainModel mainModel, ChannelResponse response)
    {
        JObject jObject = response.data;
        bool success = (bool)jObject["success"];
        // A response not marked success leaves the model untouched.
        if (success)
        {
            try
            {
                string responseData = response.data["response"].ToString();
                ChatCaptionsModel chatCaptions = JsonConvert.DeserializeObject<ChatCaptionsModel>(responseData);

                mainModel.chatCaptionsModel = chatCaptions;
            }
            catch
            {
                // Unparseable data is logged, and the earlier captions stay in place.
                Debug.LogError("Invalid Chats JSON: " + response.data.ToString());

            }
        }
    }

}
