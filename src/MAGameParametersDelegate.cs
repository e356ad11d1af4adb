/// <summary>
/// Callback signature whose handlers receive an MAGameParametersModel argument.
/// </summary>
public delegate void MAGameParametersDelegate(MAGameParametersModel maGameParametersModel);
