/*
 * Holds the multicast delegate of effects listeners. Broadcast calls each subscriber in the order
 * it was added and does nothing when none remain.
 */
using UnityEngine;

public class EffectsSubscription : Subscriber <EffectsDelegate, EffectsEvent>{

	private EffectsDelegate effectsDelegates = null;

	public void Subscribe(EffectsDelegate effectsDelegate) {
		effectsDelegates += effectsDelegate;
	}

	public void Unsubscribe(EffectsDelegate effectsDelegate) {
		effectsDelegates -= effectsDelegate;
	}
		
	public void Broadcast(EffectsEvent effectsEvent){
		if (effectsDelegates != null) {
			effectsDelegates (effectsEvent);
		}
	}
}
