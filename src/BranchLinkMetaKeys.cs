/*
 * Metadata key names matching those BranchInvitation writes into cash-game invite links.
 */
using UnityEngine;

public class BranchLinkMetaKeys
{    
    public const string roomID = "roomID";
    public const string subRoomID = "subRoomID";
    public const string minBuyIn = "minBuyIn";
    public const string maxPlayersCount = "maxPlayersCount";
}
