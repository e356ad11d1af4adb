/// <summary>
/// Callback signature whose handlers receive a LeaderboardRankModel and return nothing.
/// </summary>
public delegate void LeaderboardRankDelegate(LeaderboardRankModel leaderboardRankModel);
