/// <summary>
/// Plain data class that carries a single header text string.
/// </summary>
public class LobbyRoomsModel
{
    public string headerText;
}
