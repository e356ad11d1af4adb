/// <summary>
/// Callback shape that takes one TournamentStatsModel and returns nothing.
/// </summary>
public delegate void TournamentStatsDelegate(TournamentStatsModel tournamentStatsModel);
