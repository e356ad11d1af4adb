/**
 *  Model of the Button click event
 * */

public class LobbyViewItemClickModel
{
	/// <summary>
	/// Identifies which lobby item was clicked. data carries a payload specific to that type.
	/// </summary>
	public LobbyViewItemClickType type;

	public object data;
}
