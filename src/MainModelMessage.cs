/*
 * Pairs an untyped data payload with the PubSubSubscriptionsType that labels it.
 */
using UnityEngine;

public class MainModelMessage
{
    public object data;
    public PubSubSubscriptionsType type;

    public MainModelMessage(object data,PubSubSubscriptionsType type)
    {
        this.data = data;
        this.type = type;
    }

}
