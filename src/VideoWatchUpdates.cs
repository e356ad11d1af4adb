using UnityEngine;

/// <summary>
/// Results of a rewarded video. A finished video goes to VIDEO_WATCH subscribers with its id and
/// its reward is claimed on the IAP channel; a failed one goes to them with a null id. Either
/// broadcast also sends a null IAP result, which brings back the video buttons.
/// </summary>
public class VideoWatchUpdates
{
    public static void BroadcastVideoWatchSuccess(string videoId)
    {
        PubSub.Broadcast(PubSubSubscriptionsType.VIDEO_WATCH, videoId);
        GAUpdates.BroadcastVideoWatchSuccessfulEvent();

        // The server credits the reward; the new balance comes in its chips update.
        new IAPVideoWatchApi().sendVideoWatched(IAPChannel.watchedVideo(videoId), onVideoWatchReply, onVideoWatchError, onVideoWatchTimeout);
    }

    public static void BroadcastVideoWatchFailure()
    {
        PubSub.Broadcast(PubSubSubscriptionsType.VIDEO_WATCH, null);
        BonusUpdates.BroadcastVideoWatchErrorSnackbarMessage();
    }

    static void onVideoWatchReply(ChannelResponse response)
    {
        if ((bool)response.data["success"])
        {
            BonusUpdates.BroadcastBonusReceivedSnackbarMessage(new BonusSnackbarModel(BonusSnackbarType.VIDEO_WATCH));
        }
        else
        {
            Debug.LogError("Video watch reward refused: " + response.data);
            BonusUpdates.BroadcastVideoWatchErrorSnackbarMessage();
        }
    }

    static void onVideoWatchError(ChannelResponse response)
    {
        Debug.LogError("Video watch reward error: " + response.data);
        BonusUpdates.BroadcastVideoWatchErrorSnackbarMessage();
    }

    static void onVideoWatchTimeout(ChannelResponse response)
    {
        Debug.Log("Video watch reward timeout");
        BonusUpdates.BroadcastVideoWatchErrorSnackbarMessage();
    }
}
