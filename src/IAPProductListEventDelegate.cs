/// <summary>
/// Callback signature named IAPProductListDelegate whose handlers receive an IAPsModel.
/// </summary>
public delegate void IAPProductListDelegate(IAPsModel iaps);
