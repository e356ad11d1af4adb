/*
 * Identifiers that BranchInvitation uses as canonical identifier and channel for each kind of
 * shared Branch link.
 */
using UnityEngine;

public class BranchLinkIndentifiers
{
    public static string inviteToCashGame = "invite_to_cash_game";
    public static string facebookAppInvite = "facebook_app_invite";
    public static string lobbyAppInvite = "lobby_app_invite";
    public static string appInviteAfterGameWon = "app_invite_after_game_won";
    public static string shareLeaderboardRank = "share_leaderboard_rank";
}
