/// <summary>
/// Callback signature whose handlers receive an FbSessionModel and return nothing.
/// </summary>
public delegate void FbSessionDelegate(FbSessionModel fbSessionModel);
