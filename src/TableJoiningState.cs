/*
 * Builds a placeholder SubRoomState used before a real sub-room is joined, with fixed pre-join
 * ids, no chair of its own, and empty chairs, actions and community cards.
 */
using System.Collections.Generic;

public class TableJoiningState
{

    /// <summary>
    /// Fixed ids stored in the placeholder so other code can recognise a state that is not a real
    /// room.
    /// </summary>
    public static string PreJoinRoomId = "pre_join:room";
    public static string PreJoinSubRoomId = "pre_join:sub_room";

    public TableJoiningState() { }

    public static SubRoomState get(int maxPlayers)
    {

        SubRoomState joiningState = new SubRoomState();

        joiningState.myChairIndex = null;
        joiningState.roomId = TableJoiningState.PreJoinRoomId;
        joiningState.subRoomId = TableJoiningState.PreJoinSubRoomId;


        List<Chair> chairs = new List<Chair>();

        // One null slot per seat. For example, maxPlayers 6 gives six nulls. A value of zero or
        // less gives an empty list.
        for(int i=0; i<maxPlayers; i++){
            chairs.Add(null);
        }

        joiningState.chairs = chairs;

        // Empty lists rather than null, so readers can iterate them right away.
        joiningState.currentChair = new CurrentChair();
        joiningState.currentChair.possibleActions = new List<PossibleAction>();

        joiningState.communityCards = new List<string>();

        return joiningState;

    }

}
