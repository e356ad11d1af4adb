/// <summary>
/// Room type and ID. GAEventProcessor builds the action Selected_ plus roomType from it.
/// </summary>
public class SelectedRoomEvent
{
	public string roomType;
	public string roomId;
	public SelectedRoomEvent( string roomType, string roomId )
	{
		this.roomType = roomType;
		this.roomId = roomId;

	}
}
