/*
 * Converts a DeltaDNA Engagement into an in-app broadcast. The engagement's "parameters" entry is
 * serialized to a JSON string, Json.NET parses that string into InAppMessageModel to read
 * inGameActionType, and that type picks the channel. Image messages publish a model built from the
 * whole engagement on MA_IMAGE_MESSAGE. Game-parameter messages publish a model built from the
 * parameters string on MA_GAME_PARAMETERS. Every other type, including NOT_DEFINED from a failed
 * parse, is logged and dropped.
 */
using Newtonsoft.Json.Linq;
using DeltaDNA;
 using Newtonsoft.Json;
using UnityEngine;
public class InAppMessageUpdates
{

	/// <summary>
	/// Does nothing when the engagement is null or its JSON has no "parameters" key.
	/// </summary>
	public static void BroadcastIAMMessage(Engagement engagement){
		if (engagement == null)
			return;
		if (engagement.JSON != null && engagement.JSON.ContainsKey ("parameters")) {
			// The parameters dictionary is written back to JSON text with DeltaDNA's MiniJSON so
			// it can be handed to Json.NET and to the game-parameters model as a plain string.
			string parametersObject = DeltaDNA.MiniJSON.Json.Serialize (engagement.JSON ["parameters"]);
			InAppMessageType inAppMessageType = getMessageType (parametersObject);
			Debug.Log ("IAM Message is " + inAppMessageType + ( " " + parametersObject));
			switch (inAppMessageType) {
                case InAppMessageType.IMAGE_MESSAGE:
                    BroadcastImageMessage(engagement);
                    break;
                case InAppMessageType.GAME_PARAMETERS:
                    BroadcastGameParameters(parametersObject);
                    break;
			    default:
			        break;
		    }
	    }
	}

    private static void BroadcastImageMessage(Engagement engagement)
    {
        MAImageMessageModel maImageMessageModel = new MAImageMessageModel(engagement);
        PubSub.Broadcast(PubSubSubscriptionsType.MA_IMAGE_MESSAGE, maImageMessageModel);
    }
    
    private static void BroadcastGameParameters(string gameParametersJSON)
    {
        MAGameParametersModel maGameParametersModel = new MAGameParametersModel(gameParametersJSON);
        PubSub.Broadcast(PubSubSubscriptionsType.MA_GAME_PARAMETERS, maGameParametersModel);
    }

	/// <summary>
	/// Returns NOT_DEFINED instead of throwing when the input is empty, malformed or the literal
	/// "null": deserializing "null" yields null, reading inGameActionType then throws, and the bare
	/// catch turns that into NOT_DEFINED.
	/// </summary>
	private static InAppMessageType getMessageType (string parametersJSON)
	{
        if (string.IsNullOrEmpty(parametersJSON)) {
			return InAppMessageType.NOT_DEFINED;
	    }
	    try {
		    InAppMessageModel iamMsgModel = JsonConvert.DeserializeObject<InAppMessageModel>(parametersJSON);
		    return iamMsgModel.inGameActionType;
	    } catch {
		    return InAppMessageType.NOT_DEFINED;
	    }
    }
}
