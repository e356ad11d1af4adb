/*
 * Callback signature passing a table id, two nullable chair indexes and the possible actions as a
 * list of strings.
 */
using System.Collections.Generic;
using UnityEngine.Events;

public delegate void PossibleActionsDelegate(string tableId, int? myChairIndex, int? currentChairIndex, List<string> possibleActions);
