/// <summary>
/// Holds four purchase result message texts as compile-time string constants, which are copied into
/// each use site when the code is compiled.
/// </summary>
public struct IAPResultConstants {
    public const string NoInternet = "No Internet Connection";
    public const string PurchaseSuccess = "Purchase Success";
    public const string PurchaseFailed = "Purchase Failed";
    public const string PurchaseFailedUnknownReason = "Purchase Failed Unknown Reason";
}
