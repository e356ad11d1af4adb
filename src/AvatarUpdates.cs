/*
 * Parses avatars JSON into an AvatarsModel. Stored text falls back to an empty model if it is
 * invalid. A successful channel reply also sets hasFetchedAvatars and saves the raw JSON for the
 * next startup.
 */
using Newtonsoft.Json;

public class AvatarUpdates
{
	public static AvatarsModel getInitialAvatars(string avatarsJSON)
	{
		try
		{
			UnityEngine.Debug.Log("Stored avatarsJSON JSON is: " + avatarsJSON);
			AvatarsModel avatarsModel = JsonConvert.DeserializeObject<AvatarsModel>(avatarsJSON);
			return avatarsModel;
		}
		catch
		{
			UnityEngine.Debug.Log("Invalid Stored Avatars JSON: " + avatarsJSON);
			AvatarsModel avatarsModel = new AvatarsModel();
			return avatarsModel;
		}
	}

	public static void updateAvatars(MainModel mainModel, ChannelResponse response)
	{
		bool successStatus = (bool)response.data["success"];
		if (successStatus)
		{
			try
			{
				string avatarsJSON = response.data["response"].ToString();
				AvatarsModel avatarsModel = JsonConvert.DeserializeObject<AvatarsModel>(avatarsJSON);
				// The flag is set only after parsing succeeds, so an unparsable reply leaves both
				// the flag and the old model unchanged.
				mainModel.hasFetchedAvatars = true;
				mainModel.avatarsModel = avatarsModel;
				PersistantPlayerPref.instance.SaveAvatarsData (avatarsJSON);
			}
			catch
			{
				UnityEngine.Debug.LogError("Invalid Avatars JSON: " + response.data.ToString());
			}

		}
	}
}
