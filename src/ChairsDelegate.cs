/*
 * Callback signature passing a table id, the chair list and three nullable chair indexes that
 * handlers must null-check before use.
 */
using System.Collections.Generic;
using UnityEngine.Events;

public delegate void ChairsDelegate(string tableId, int? myChairIndex, int? currentChairIndex, int? winnerChairIndex, List<Chair> chairs);
