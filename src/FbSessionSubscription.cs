/*
 * Keeps one multicast FbSessionDelegate. Subscribe and Unsubscribe add or remove a handler, and
 * Broadcast calls each remaining handler in turn with the same model.
 */
using UnityEngine;

public class FbSessionSubscription : Subscriber<FbSessionDelegate, FbSessionModel> {

	private FbSessionDelegate fbSessionDelegates;


	public FbSessionSubscription () {
	}

	public void Subscribe(FbSessionDelegate fbSessionDelegate) {
		this.fbSessionDelegates += fbSessionDelegate;
	}

	public void Unsubscribe(FbSessionDelegate fbSessionDelegate) {
		this.fbSessionDelegates -= fbSessionDelegate;
	}

	public void Broadcast(FbSessionModel fbSessionModel) {
		// The field becomes null once every handler has been removed, so this check turns a
		// broadcast with no subscribers into a no-op.
		if (this.fbSessionDelegates != null) {
			fbSessionDelegates (fbSessionModel);
		}
	}
}
