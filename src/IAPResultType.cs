/// <summary>
/// Six purchase result kinds, ranging from no internet through success, failure and cancellation to
/// unknown error.
/// </summary>
public enum IAPResultType {
    IAP_No_Internet,
    IAP_Not_Initialized,
    IAP_Purchase_Success,
    IAP_Purchase_Failed,
    IAP_Purchase_Cancelled,
    IAP_Error_Unknown
}
