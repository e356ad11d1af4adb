/*
 * Coroutine that moves a float from fromValue toward toValue over duration seconds, reporting each
 * frame's value to the callback. It always ends with one call carrying toValue exactly. Equal
 * values or a zero duration skip the loop, so only that last call happens.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;
using System.Collections.Generic;

public class SliderNumberValuesAnimationModel
{
	public float fromValue;  
	public float toValue;
	public float duration;
}

public class SliderNumberValueAnimation
{
	public SliderNumberValueAnimation(){}
	
	public static IEnumerator CountValueTo(SliderNumberValuesAnimationModel sliderNumberValuesAnimationModel, System.Action<float> onValueUpdate){
		
		float fromValue = sliderNumberValuesAnimationModel.fromValue;
		float toValue = sliderNumberValuesAnimationModel.toValue;
		float duration = sliderNumberValuesAnimationModel.duration;

		if (fromValue != toValue) {
			float timer = 0;
		
			while(timer < duration)
			{
				float progress = timer / duration;
			
				// Lerps from the current value, not the start, so motion is front-loaded: 0 to 100
				// at progress 0.5 gives 50, then progress 0.6 gives 80.
				fromValue = Mathf.Lerp(fromValue, toValue, progress);
				
				if(onValueUpdate!=null)
				{
					onValueUpdate(fromValue);
				}
				yield return null;
				timer += Time.deltaTime;
			}
		}
		
		if(onValueUpdate!=null)
		{
			onValueUpdate(toValue);
		}
	}
}
