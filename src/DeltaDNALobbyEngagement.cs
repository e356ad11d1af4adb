using System;
using DeltaDNA;
using UnityEngine;

/// <summary>
/// Both checks use the same callbacks, so every engagement response goes out through
/// InAppMessageUpdates whichever decision point asked.
/// </summary>
public class DeltaDNALobbyEngagement : MonoBehaviour {

	/// <summary>
	/// The call is asynchronous. The result arrives later through onEngagementCompleted or
	/// onEngagementError.
	/// </summary>
	public static void checkForLobbyEngagement() {
		Engagement e = new Engagement(MarketingAutomationDecisionPoint.lobbyDecisionPoint);
		DDNA.Instance.RequestEngagement(e, onEngagementCompleted, onEngagementError);
	}

	public static void checkForLobbyRegularOffer() {
		Debug.Log("Quering Lobby Regular Offer Engagenement");
		Engagement e = new Engagement(MarketingAutomationDecisionPoint.lobbyRegularOffer);
		DDNA.Instance.RequestEngagement(e, onEngagementCompleted, onEngagementError);
	}

	/// <summary>
	/// The whole Engagement response is passed along without being read here. Parsing it is the
	/// receiver's job.
	/// </summary>
	private static void onEngagementCompleted(Engagement engagementResp)
	{
		InAppMessageUpdates.BroadcastIAMMessage(engagementResp);
	}

	/// <summary>
	/// Failures are dropped on purpose, so a failed request shows no message and is never retried
	/// here.
	/// </summary>
	private static void onEngagementError(System.Exception e) 
	{
		// no need to do anything, when the engagement product is defined it will be returned to client.
	}
}
