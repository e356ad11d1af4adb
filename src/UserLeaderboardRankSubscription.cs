/*
 * Holds a multicast delegate of rank listeners: Subscribe adds one, Unsubscribe removes one, and
 * Broadcast invokes every listener with a LeaderboardRankModel. Broadcast does nothing when no
 * listeners are registered.
 */
using UnityEngine;


public class UserLeaderboardRankSubscription : Subscriber<LeaderboardRankDelegate, LeaderboardRankModel> {

	private LeaderboardRankDelegate leaderboardRankDelegates;

	public void Subscribe(LeaderboardRankDelegate leaderboardRankDelegate)
	{
		leaderboardRankDelegates += leaderboardRankDelegate;
	}

	public void Unsubscribe(LeaderboardRankDelegate leaderboardRankDelegate)
	{
		// Removing a delegate that was never added changes nothing; removing the last one sets the
		// field to null, which Broadcast checks.
		leaderboardRankDelegates -= leaderboardRankDelegate;
	}

	public void Broadcast(LeaderboardRankModel leaderboardRankModel)
	{
		if(leaderboardRankDelegates != null)
		{
			leaderboardRankDelegates (leaderboardRankModel);
		}
	}
}
