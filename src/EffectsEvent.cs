/// <summary>
/// Effect message with a type tag and an untyped payload.
/// </summary>
public class EffectsEvent {
	public EffectsEventType type;
	public object data;
}
