public class SelectedGamePlayEvent
{
	/// <summary>
	/// Carries only the room ID, as a string, of a selected gameplay.
	/// </summary>
	public string roomId;
}
