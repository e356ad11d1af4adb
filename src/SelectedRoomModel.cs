/// <summary>
/// The room the player chose to play in. The sub-room (table) is null until one is picked or the
/// server offers the best one.
/// </summary>
public class SelectedRoomModel {
    private string roomId;
    private string subRoomId;
    private long? maxPlayers;
    private long? chipsRequired;
    private SelectedRoomType selectedRoomType;

    public SelectedRoomModel (string roomId, string subRoomId, long? maxPlayers, long? chipsRequired, SelectedRoomType selectedRoomType) {
        this.roomId = roomId;
        this.subRoomId = subRoomId;
        this.maxPlayers = maxPlayers;
        this.chipsRequired = chipsRequired;
        this.selectedRoomType = selectedRoomType;
    }

    public string getRoomId () {
        return roomId;
    }

    public string getSubRoomId () {
        return subRoomId;
    }

    public void setSubRoomId (string subRoomId) {
        this.subRoomId = subRoomId;
    }

    public int getMaxPlayerCount () {
        return (int) maxPlayers.GetValueOrDefault ();
    }

    public long getMinBuyIn () {
        return chipsRequired.GetValueOrDefault ();
    }

    public SelectedRoomType getRoomType () {
        return selectedRoomType;
    }
}
