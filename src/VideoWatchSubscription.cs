/*
 * Keeps the multicast delegate of video watch listeners, which add and remove themselves through
 * Subscribe and Unsubscribe.
 */
using UnityEngine;

public class VideoWatchSubscription : Subscriber<VideoWatchResultDelegate, string>
{
    private VideoWatchResultDelegate videoWatchResultDelegates;

    public void Subscribe(VideoWatchResultDelegate callback)
    {
        videoWatchResultDelegates += callback;
    }

    public void Unsubscribe(VideoWatchResultDelegate callback)
    {
        videoWatchResultDelegates -= callback;
    }

    public void Broadcast(string videoId)
    {
        if (videoWatchResultDelegates != null)
        {
            // Each listener receives the same video id string; the call is skipped when no
            // listeners are left.
            videoWatchResultDelegates(videoId);
        }
    }
}
