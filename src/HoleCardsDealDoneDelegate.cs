/// <summary>
/// Callback signature with no parameters, so handlers get no data.
/// </summary>
public delegate void HoleCardsDealDoneDelegate();
