/// <summary>
/// Keeps scene-change handlers in one multicast delegate; Broadcast calls each one with the scene
/// name and does nothing when none are subscribed.
/// </summary>
public class SceneChangeSubscription : Subscriber<SceneChangeDelegate, string>
{
	private SceneChangeDelegate sceneChangeDelegates;

	public void Subscribe(SceneChangeDelegate sceneChangeDelegate)
	{
		sceneChangeDelegates += sceneChangeDelegate;
	}

	public void Unsubscribe(SceneChangeDelegate sceneChangeDelegate)
	{
		sceneChangeDelegates -= sceneChangeDelegate;
	}

	public void Broadcast(string sceneName)
	{
		if (sceneChangeDelegates != null)
		{
			sceneChangeDelegates(sceneName);
		}
	}
}
