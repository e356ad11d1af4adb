/// <summary>
/// Callback signature whose handlers receive a scene name as a string.
/// </summary>
public delegate void SceneChangeDelegate(string sceneName);
