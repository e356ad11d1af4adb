/*
 * Turns achievements JSON into an AchievementsModel, either from stored text at startup or from a
 * channel reply. A reply is also saved back through PersistantPlayerPref so the next startup can
 * load it. Parse failures are logged, not thrown.
 */
using Newtonsoft.Json;

public class AchievementsUpdates
{
	public static AchievementsModel getInitialAchievements(string achievementsJSON)
	{
		try
		{
			UnityEngine.Debug.Log("Stored Achievements JSON is: " + achievementsJSON);
			AchievementsModel achievementsModel = JsonConvert.DeserializeObject<AchievementsModel>(achievementsJSON);
			return achievementsModel;
		}
		catch
		{
			UnityEngine.Debug.Log("Invalid Stored Achievements JSON: " + achievementsJSON);
			AchievementsModel achievementsModel = new AchievementsModel();
			return achievementsModel;
		}
	}

	public static void updateAchievements(MainModel mainModel, ChannelResponse response)
	{
		UnityEngine.Debug.Log("Achievements JSON is: " + response.data);
		bool successStatus = (bool)response.data["success"];
		if (successStatus)
		{
			try
			{
				string achievementsJSON = response.data["response"].ToString();
				AchievementsModel achievementsModel = JsonConvert.DeserializeObject<AchievementsModel>(achievementsJSON);
				// The in-memory model is replaced before the save. If the save throws, the new
				// data stays in memory, but the catch still logs it as invalid JSON.
				mainModel.achievementsModel = achievementsModel;
				PersistantPlayerPref.instance.SaveAchievementsData (achievementsJSON);

			}
			catch
			{
				UnityEngine.Debug.LogError("Invalid Achievements JSON: " + response.data.ToString());
			}
		}
	}
}
