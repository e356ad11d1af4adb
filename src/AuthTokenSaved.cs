/// <summary>
/// Callback signature with no parameters, so handlers get no data and return nothing.
/// </summary>
public delegate void AuthTokenSaved();
