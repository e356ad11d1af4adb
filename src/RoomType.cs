/*
 * Two room kinds, where TOURNAMENT is 0 and CASH_GAME is 1.
 */
using UnityEngine;

public enum RoomType {
    TOURNAMENT,
    CASH_GAME
}
