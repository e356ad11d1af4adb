using UnityEngine;

/// <summary>
/// Test setup that builds live components. Running Init requires the socket server at webSocketURL
/// to be reachable; it is a setting, this machine's loopback unless a test points it elsewhere.
/// </summary>
public class PubSubTestBase
{
    private PubSub pubSub;
    private PhoenixClient phoenixClient;
    private PhoenixServerInterface phoenixServer;
    private MainUpdates mainUpdates;

    public string webSocketURL = "ws://127.0.0.1:4000/socket";

    public PubSubTestBase()
    {
    }

    /// <summary>
    /// PubSub is added first, so its Awake has created the subscriptions before the other
    /// components subscribe in their OnEnable.
    /// </summary>
    public void Init()
    {
        pubSub = new GameObject().AddComponent<PubSub>();
        phoenixServer = new GameObject().AddComponent<PhoenixServerInterface>();
        phoenixServer.webSocketURL = webSocketURL;
        phoenixServer.Connect();
        phoenixClient = new GameObject().AddComponent<PhoenixClient>();
        phoenixClient.OnEnable();
        mainUpdates = new GameObject().AddComponent<MainUpdates>();
        mainUpdates.Init();
        mainUpdates.OnEnable();
    }
}
