/// <summary>
/// Pairs a session type with an untyped payload object.
/// </summary>
public class FbSessionModel {
	public FbSessionType fbSessionType;
	public object data;
}
