/// <summary>
/// Sub room id, room type and local chair index that ChatView needs to open the chat panel.
/// </summary>
public class ChatPopUpModel
{
    public string subRoomId;
    public SelectedRoomType roomType;
    public int myChairIndex;

    public ChatPopUpModel(string subRoomId, SelectedRoomType roomType, int myChairIndex)
    {
        this.subRoomId = subRoomId;
        this.roomType = roomType;
        this.myChairIndex = myChairIndex;
    }
}
