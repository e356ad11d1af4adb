/*
 * Coroutine that animates a value toward toValue over duration seconds, calling back each frame
 * and ending with toValue. When the target is below the start, it first runs up toward 1, drops to
 * 0 once within 0.05 of it, then climbs to the target. When the target is above the start by 0.1
 * or less, only the last call happens.
 */
using UnityEngine;
using System.Collections;
using System;

public class SliderValueAnimationModel
{
	public float fromValue;  
	public float toValue;
	public float duration;
}


public class SliderValueAnimation
{
	public SliderValueAnimation(){}

	public static IEnumerator AnimateValueTo(SliderValueAnimationModel sliderValueAnimationModel, System.Action<float> onValueUpdate){
	
		float fromValue = sliderValueAnimationModel.fromValue;
		float toValue = sliderValueAnimationModel.toValue;
		float duration = sliderValueAnimationModel.duration;

		if (fromValue > toValue) {
			float tempFromValue = fromValue;
			float tempToValue = 1;
			Boolean hasValueReset = false;

			float timer = 0;
			while(timer < duration)
			{
				float progress = timer / duration;
				
				tempFromValue = Mathf.Lerp(tempFromValue, tempToValue, progress);

				// The wrap happens once: hasValueReset stops a second drop to 0 when the value
				// later nears a target below 1.
				if(Mathf.Abs(tempFromValue - tempToValue) < 0.05f && !hasValueReset)
				{
					tempFromValue = 0;
					tempToValue = toValue;
					hasValueReset = true;
				}

				if(onValueUpdate!=null)
				{
					onValueUpdate(tempFromValue);
				}

				yield return null;
				timer += Time.deltaTime;
			}

		}else if(Mathf.Abs(fromValue - toValue) > 0.1f){
			
			float timer = 0;
			while(timer < duration)
			{
				float progress = timer / duration;
				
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
