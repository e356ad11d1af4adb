/// <summary>
/// Pairs a SubRoomStateMessageType tag with an untyped payload that the receiver must cast.
/// </summary>
public class SubRoomStateMessage
{
    public SubRoomStateMessageType type;
    public object data;

    public SubRoomStateMessage(SubRoomStateMessageType type, object data)
    {
        this.type = type;
        this.data = data;
    }
}
