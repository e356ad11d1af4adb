/// <summary>
/// Receives one PopUpModel per call.
/// </summary>
public delegate void PopUpDelegate(PopUpModel popUpModel);
