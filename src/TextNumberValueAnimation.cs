/*
 * Coroutine that counts a long from fromValue toward toValue over duration seconds, passing each
 * frame's value to the callback. It always finishes with one call carrying toValue exactly.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;
using System.Collections.Generic;

public class TextNumberValuesAnimationModel
{
	public long fromValue;  
	public long toValue;
	public float duration;
}


public class TextNumberValueAnimation
{
	public TextNumberValueAnimation(){}

	public static IEnumerator CountValueTo(TextNumberValuesAnimationModel textNumberValueAnimationModel, System.Action<long> onValueUpdate){

		long fromValue = textNumberValueAnimationModel.fromValue;
		long toValue = textNumberValueAnimationModel.toValue;
		float duration = textNumberValueAnimationModel.duration;

		if (fromValue != toValue) {
			float timer = 0;
		
			while(timer < duration)
			{
				float progress = timer / duration;
			
				// Mathf.Lerp works in float, so the result is truncated toward zero and large
				// values lose precision; 0 to 1000 at progress 0.5 gives 500.
				fromValue = (long)Mathf.Lerp(fromValue, toValue, progress);
				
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
