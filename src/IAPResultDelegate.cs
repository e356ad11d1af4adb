/// <summary>
/// Callback signature whose handlers receive an IAPResult and return nothing.
/// </summary>
public delegate void IAPResultDelegate(IAPResult result);
