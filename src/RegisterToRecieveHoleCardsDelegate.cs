/// <summary>
/// Callback signature whose handlers receive an integer card index.
/// </summary>
public delegate void RegisterToRecieveHoleCardsDelegate(int cardIndex);
