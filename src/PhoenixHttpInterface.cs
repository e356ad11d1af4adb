/*
 * Runs a WWW request as a coroutine and then passes its text to onSuccess or its error string to
 * onError. Awake stores the component in the static instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class PhoenixHttpInterface : MonoBehaviour
{
	public static PhoenixHttpInterface instance;
	
	void Awake()
	{
		instance = this;
	}
	
	public IEnumerator handleRequest(WWW www, Action<string> onSuccess, Action<string> onError)
	{
		yield return www;
		
		if (!string.IsNullOrEmpty(www.error))
		{
			if(onError != null)
			{
				onError(www.error);
			}
		}
		else
		{
			if(onSuccess != null)
			{
				onSuccess(www.text);
			}
		}
	}
	
}
