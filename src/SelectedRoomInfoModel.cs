using System;


/**
 * This holds the Selected Room Information
 * */
[Serializable]
public class SelectedRoomInfoModel
{
	/// <summary>
	/// Only the room model that matches selectedRoomType is expected to be used.
	/// </summary>
	public SelectedRoomType selectedRoomType;
	
	public CashGameRoomModel cashGameRoomModel;

	public TournamentRoomModel tournamentRoomModel;
}
