/*
 * Two-valued setting with explicit values, where OFF is 0 and ON is 1.
 */
using UnityEngine;

public enum ESettings {
    OFF = 0x00,
    ON = 0X01
}
