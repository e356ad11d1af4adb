/// <summary>
/// Holds one NetworkConnectionState as a public, settable field and has no other members.
/// </summary>
public class NetworkConnectionModel
{
    public NetworkConnectionState connectionState;
}
