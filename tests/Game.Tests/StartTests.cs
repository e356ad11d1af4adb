/*
 * Checks PubSub after boot: a subscriber receives the exact object broadcast to it, and a scene
 * load is reported once with its scene name.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartTests
{
    [Fact]
    public void PubSubDeliversBroadcastsAndEverySceneLoad()
    {
        Engine.Boot();
        Assert.NotNull(PubSub.instance);

        List<string> scenes = new List<string>();
        SceneChangeDelegate onScene = name => scenes.Add(name);
        PubSub.Subscribe(PubSubSubscriptionsType.SCENE_CHANGE, onScene);
        AvatarModel chosen = null;
        AvatarModel avatar7 = new AvatarModel();
        AvatarSelectedDelegate onAvatar = avatar => chosen = avatar;
        PubSub.Subscribe(PubSubSubscriptionsType.AVATAR_SELECTED, onAvatar);

        PubSub.Broadcast(PubSubSubscriptionsType.AVATAR_SELECTED, avatar7);
        SceneManager.LoadScene(SceneConstants.HOME_SCENE);
        Engine.Frames(1);

        // Both handlers are removed before the asserts, so a failed check cannot leave them
        // subscribed for later tests.
        PubSub.Unsubscribe(PubSubSubscriptionsType.SCENE_CHANGE, onScene);
        PubSub.Unsubscribe(PubSubSubscriptionsType.AVATAR_SELECTED, onAvatar);
        Assert.Same(avatar7, chosen);
        // Exactly one scene change was reported, the Home load, with no other scene before it.
        Assert.Equal(new[] { SceneConstants.HOME_SCENE }, scenes);
        Assert.Equal(SceneConstants.HOME_SCENE, SceneManager.GetActiveScene().name);
    }
}
