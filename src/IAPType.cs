/*
 * Three product type strings, consumable, nonconsumable and subscription, held as const fields.
 */
using System;

[Serializable]
public struct IAPType {
    public const string Consumable = "consumable";
    public const string NonConsumable = "nonconsumable";
    public const string Subscription = "subscription";
}
