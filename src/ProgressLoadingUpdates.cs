using UnityEngine;
using System;

/*
 * <summary>
 * This class is responsible to pass Progress Loading event to any subscribers
 * 
 * </summary> 
 */
public class ProgressLoadingUpdates
{

    /*
        * <summary>
        * This function broadcasts an event that shows the progress loader
        * 
        * </summary> 
        */
    public static void BroadcastShowMessage()
    {

        Debug.Log("SHowing Progress Loader");
        ProgressLoadingEvent ProgressLoadingEvent = new ProgressLoadingEvent();
        ProgressLoadingEvent.type = ProgressLoadingEventType.SHOW;
        // Only subscribers currently registered get the event; it is not stored for later.
        PubSub.Broadcast(PubSubSubscriptionsType.PROGRESS_LOADING, ProgressLoadingEvent);
    }

    /*
    * <summary>
    * This function broadcasts an event that hides the progress loader
    * 
    * </summary> 
    */
    public static void BroadcastHideMessage()
    {

        // Hiding goes through the same channel as showing, so the latest event in a frame wins.
        ProgressLoadingEvent ProgressLoadingEvent = new ProgressLoadingEvent();
        ProgressLoadingEvent.type = ProgressLoadingEventType.HIDE;
        PubSub.Broadcast(PubSubSubscriptionsType.PROGRESS_LOADING, ProgressLoadingEvent);
    }
}
