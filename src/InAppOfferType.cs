/*
 * Eight offer kinds with explicit values 0 to 7, so reordering members keeps each number fixed.
 */
using UnityEngine;

public enum InAppOfferType {
    FREE = 0,
    IAP = 1,
    DISCOUNTED_IAP = 2,
    FESTIVE = 3,
    REGULAR_CHIPS_OFFER = 4,
    REGULAR_COMBO_OFFER = 5,
    REGULAR_GOLD_OFFER = 6,
    free_chip_xsell = 7
}
