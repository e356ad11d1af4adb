/*
 * Blinks a ring of light images every 0.2 s in one of two patterns. All switches every light on
 * and off together, while Alternate swaps between the even and odd lights. Both patterns share the
 * public index, which flips between 0 and 1 on each tick.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class FortuneWheelLightManager : MonoBehaviour
{
	public enum LightAnimationType
	{
		All,
		Alternate
	}

	public Image[] lightsArray;
	private LightAnimationType lightAnimationType;
	public int index;

	public void StartAnimation(LightAnimationType lightAnimationType)
	{
		// Cancelling first stops a second repeating call from stacking when the pattern changes.
		CancelInvoke("animateLights");
		this.lightAnimationType = lightAnimationType;
		InvokeRepeating("animateLights", 0f, 0.2f);
	}

	private void animateLights()
	{
		switch (lightAnimationType)
		{
		case LightAnimationType.All:
			animatePattern2();
			break;
		case LightAnimationType.Alternate:
			animatePattern1();
			break;
		}
	}

	private void animatePattern1()
	{
		setAlternateLights(index, false);
		index++;
		index = ((index > 1) ? 0 : 1);
		setAlternateLights(index, true);
	}

	private void animatePattern2()
	{
		index++;
		index = ((index > 1) ? 0 : 1);
		setAllLights(index);
	}

	private void setAlternateLights(int index, bool isEnabled)
	{
		for (int i = index; i < lightsArray.Length; i += 2)
		{
			lightsArray[i].enabled = isEnabled;
		}
	}

	private void setAllLights(int index)
	{
		for (int i = 0; i < lightsArray.Length; i++)
		{
			lightsArray[i].enabled = Convert.ToBoolean(index);
		}
	}
}
