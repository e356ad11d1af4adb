/*
 * Relays games updates from the PubSub GAMES topic to listeners registered through the static
 * SubscribeGameModel. While the component is enabled, onGamesUpdate receives each GamesModel and
 * passes it to a shared multicast delegate. Because that delegate is static, listeners need no
 * reference to a controller instance.
 */
using System;
using UnityEngine;

public class GamesController : MonoBehaviour
{

    public delegate void GamesModelDelegate(GamesModel gamesModel);
    /// <summary>
    /// Static, so all instances share it; if two controllers are enabled, each listener receives
    /// every update twice.
    /// </summary>
    private static GamesModelDelegate gamesModelDelegates;
    private GamesDelegate gamesDelegate;

    void OnEnable()
    {
        // The delegate instance is kept so that OnDisable can unsubscribe the same instance it
        // subscribed.
        gamesDelegate = new GamesDelegate(onGamesUpdate);
        PubSub.Subscribe(PubSubSubscriptionsType.GAMES, gamesDelegate);
    }

    public static void SubscribeGameModel(GamesModelDelegate gamesModelDelegate)
    {
        gamesModelDelegates += gamesModelDelegate;
    }

    public static void UnsubscribeGameModel(GamesModelDelegate gamesModelDelegate)
    {
        gamesModelDelegates -= gamesModelDelegate;
    }

    void OnDisable()
    {
        PubSub.Unsubscribe(PubSubSubscriptionsType.GAMES, gamesDelegate);
    }

    public void onGamesUpdate(GamesModel gamesModel)
    {
        // Null while no listener is registered.
        if (gamesModelDelegates != null)
        {
            gamesModelDelegates(gamesModel);
        }
    }

}
