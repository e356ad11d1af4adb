/// <summary>
/// Pairs a message-centre event type with an untyped data payload, which stays null until the
/// caller assigns it.
/// </summary>
public class MessageCentreModel 
{
    public MessageCentreEventType messageCentreEventType;
    public object data;

    public MessageCentreModel(MessageCentreEventType messageCentreEventType) {
        this.messageCentreEventType = messageCentreEventType;
    }
}
