/// <summary>
/// Parameterless callback signature whose handlers receive no data.
/// </summary>
public delegate void DeletedFBToken();
