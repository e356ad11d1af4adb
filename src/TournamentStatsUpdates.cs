/*
 * Replaces the stored tournament stats from a tournament_stats channel response and reports them,
 * together with the current user stats, as one marketing-automation event. UserStatsUpdates does
 * the mirror step, so either message produces the combined event.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class TournamentStatsUpdates : MonoBehaviour {

  public static TournamentStatsModel getInitialTournamentStatsModel() {
    TournamentStatsModel model = new TournamentStatsModel ();
    return model;
  }
  public static void updateTournamentStats (MainModel mainModel, ChannelResponse response) {
    JObject respObject = response.data;
    bool success = (bool) respObject ["success"];
    if (success) {
      try {
        string json = response.data ["response"] ["tournament_stats"].ToString ();
        TournamentStatsModel tournamentStatsmodel = JsonConvert.DeserializeObject<TournamentStatsModel> (json);
        // Logged only after deserialization succeeds, so a bad payload shows up in the error log
        // alone.
        Debug.Log("Tournament Stats JSON: " + response.data.ToString());
        mainModel.tournamentStatsModel = tournamentStatsmodel;

        UserStatsMAEvents.BroadcastUserStatsMAEvent(mainModel.userStatsModel, tournamentStatsmodel);
      }
      catch {
        Debug.LogError ("Invalid Tournament Stats JSON: " + response.data.ToString ());
      }
    }
  }
}
