/// <summary>
/// Callback signature whose handlers receive an IAPServerPurchaseEvent argument.
/// </summary>
public delegate void IAPServerPurchaseDelegate(IAPServerPurchaseEvent iapServerPurchaseEvent);
