/// <summary>
/// Keeps settings handlers in one multicast delegate, and Broadcast passes each the same
/// SettingsModel; with no subscribers Broadcast does nothing.
/// </summary>
public class SettingsSubscription : Subscriber<SettingsDelegate, SettingsModel>
{
	private SettingsDelegate settingsDelegates;

	public void Subscribe(SettingsDelegate settingsDelegate)
	{
		settingsDelegates += settingsDelegate;
	}

	public void Unsubscribe(SettingsDelegate settingsDelegate)
	{
		settingsDelegates -= settingsDelegate;
	}

	public void Broadcast(SettingsModel settingsModel)
	{
		if (settingsDelegates != null)
		{
			settingsDelegates(settingsModel);
		}
	}
}
