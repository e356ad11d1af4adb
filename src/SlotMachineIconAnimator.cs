/*
 * Turns the centre point clockwise about z at 20 degrees per second, and each frame resets every
 * listed object's world rotation to zero so they stay upright.
 */
using UnityEngine;

public class SlotMachineIconAnimator : MonoBehaviour {
	public Transform centrePoint;
	public Transform[] objectsToRotate;

	void Update()
	{
		centrePoint.Rotate (-Vector3.forward * 20 * Time.deltaTime);
		foreach (Transform obj in objectsToRotate) {
			obj.transform.eulerAngles = Vector3.zero;
		}
	}
}
