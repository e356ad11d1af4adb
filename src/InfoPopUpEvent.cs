/// <summary>
/// Payload of an info popup broadcast; listeners only need to know that one happened.
/// </summary>
public class InfoPopUpEvent {
}
