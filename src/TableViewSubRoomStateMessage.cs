/*
 * Holds a sub-room state together with the room and sub-room ids it belongs to.
 */
using UnityEngine;

public class TableViewSubRoomStateMessage
{
    public string roomId;
    public string subRoomId;
    public SubRoomState state;

    public TableViewSubRoomStateMessage(string roomId, string subRoomId, SubRoomState state)
    {
        this.roomId = roomId;
        this.subRoomId = subRoomId;
        this.state = state;
    }
}
