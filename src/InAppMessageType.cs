/*
 * Four in-app message kinds, with NOT_DEFINED last at implicit value 3.
 */
using UnityEngine;

public enum InAppMessageType {
    GAME_PARAMETERS,
    SIMPLE_MESSAGE,
    IMAGE_MESSAGE,
    NOT_DEFINED
}
