/*
 * Two private room kinds, where CASH_GAMES is 0 and TOURNAMENTS is 1.
 */
using UnityEngine;

public enum PrivateRoomType {
    CASH_GAMES,
    TOURNAMENTS
}
