/*
 * Flattens user stats and tournament stats into one DeltaDNA GameEvent named userStatsUpdated. The
 * constructor runs four helpers, and each adds a parameter only when its source value is non-null.
 * The event therefore carries just the fields the server sent.
 */
using DeltaDNA;

public class UserStatsMAModel {

  public GameEvent gameEvent;

  public UserStatsMAModel (UserStatsModel userStatsModel, TournamentStatsModel tournamentStatsModel) {
    gameEvent = new GameEvent ("userStatsUpdated");
    // Tournament stats are added even when the user stats are null.
    if (userStatsModel != null) {
      addUserWinsToParams (userStatsModel.userWins);
      addUserLevelToParams (userStatsModel.userLevel);
      addUserBestHandToParams (userStatsModel.userBestHand);
    }
    addUserTournamentsToParams (tournamentStatsModel);
  }

  private void addUserWinsToParams (UserWinsModel userWinsModel) {
    if (userWinsModel == null) {
      return;
    }

    if (userWinsModel.bestWin != null) {
      // The cast from the nullable to long cannot throw here because of the null check above.
      gameEvent.AddParam ("cashGameBiggestPotWon", (long)userWinsModel.bestWin);
    }

    if (userWinsModel.totalWins != null) {
      gameEvent.AddParam ("cashGamesWon", (long)userWinsModel.totalWins);
    }
  }

  private void addUserLevelToParams (UserLevelModel userLevelModel) {
    if (userLevelModel == null) {
      return;
    }

    if (userLevelModel.currentLevel != null) {
      gameEvent.AddParam ("userLevel", (long)userLevelModel.currentLevel);
    }

    // totalGames on the level model is reported as cashGamesPlayed.
    if (userLevelModel.totalGames != null) {
      gameEvent.AddParam ("cashGamesPlayed", (long)userLevelModel.totalGames);
    }

    if (userLevelModel.currentLevelPoints != null) {
      gameEvent.AddParam ("userXP", (long)userLevelModel.currentLevelPoints);
    }

    if (userLevelModel.requiredPointsForNextLevel != null) {
      gameEvent.AddParam ("userXPRequired", (long)userLevelModel.requiredPointsForNextLevel);
    }
  }

  private void addUserBestHandToParams (UserBestHandModel userBestHandModel) {
    if (userBestHandModel == null) {
      return;
    }
    if (userBestHandModel.bestRank != null) {
      // bestRank indexes CardsType.rankToType. A rank the table does not cover throws, the
      // exception is swallowed, and the best-hand parameter is left out.
      var rankToType = CardsType.rankToType;
      try {
        gameEvent.AddParam ("cashGameBestHand", rankToType [(int)userBestHandModel.bestRank]);
      } catch { }
    }
  }

  private void addUserTournamentsToParams (TournamentStatsModel tournamentStatsModel) {
    // Without tournament stats the event keeps only the user fields.
    if (tournamentStatsModel == null) {
      return;
    }
    if (tournamentStatsModel.tournamentBestWin != null) {
      gameEvent.AddParam ("tournamentGameBiggestWin", (long)tournamentStatsModel.tournamentBestWin);
    }

    if (tournamentStatsModel.tournamentsPlayed != null) {
      gameEvent.AddParam ("tournamentGamesPlayed", (long)tournamentStatsModel.tournamentsPlayed);
    }

    if (tournamentStatsModel.tournamentsWon != null) {
      gameEvent.AddParam ("tournamentGamesWon", (long)tournamentStatsModel.tournamentsWon);
    }

    // Same lookup as for the cash-game best hand, with the same silent skip on failure.
    if (tournamentStatsModel.tournamentBestCardsRank != null) {
      var rankToType = CardsType.rankToType;
      try {
        gameEvent.AddParam ("tournamentGameBestHand", rankToType [(int)tournamentStatsModel.tournamentBestCardsRank]);
      } catch { }
    }
  }

}
