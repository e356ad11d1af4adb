using UnityEngine;

/// <summary>
/// Test setup that builds live components. Running Init requires the socket server at webSocketURL
/// to be reachable.
/// </summary>
public class PubSubTestBase
{
    private PubSub pubSub;
    private PhoenixClient phoenixClient;
    private PhoenixServerInterface phoenixServer;
    private MainUpdates mainUpdates;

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
        phoenixServer.webSocketURL = "ws://192.168.1.149:4000/socket";
        phoenixServer.Connect();
        phoenixClient = new GameObject().AddComponent<PhoenixClient>();
        phoenixClient.OnEnable();
        mainUpdates = new GameObject().AddComponent<MainUpdates>();
        mainUpdates.Init();
        mainUpdates.OnEnable();
    }
}
