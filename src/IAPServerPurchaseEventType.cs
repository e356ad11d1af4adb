/// <summary>
/// Two outcomes of a server purchase: SUCCESS is 0 and FAILURE is 1.
/// </summary>
public enum IAPServerPurchaseEventType {
    SUCCESS,
    FAILURE
}
