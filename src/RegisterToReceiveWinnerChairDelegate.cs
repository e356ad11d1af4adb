/*
 * Callback signature whose handlers receive a WinnerChairModel and return nothing.
 */
using UnityEngine.Events;

public delegate void RegisterToReceiveWinnerChairDelegate(WinnerChairModel winnerChairModel);
