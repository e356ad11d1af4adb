/*
 * Holds a target integer value and an animation duration for a chips effect.
 */
using UnityEngine;


public class BuyChipsEffectsModel{

	public int valueToReach;
	public float animationDuration;

}
