/*
 * Shows a Text label with the given message, or hides its GameObject when the message is null or
 * empty. A null label throws NullTextLabelException.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class TextView
{
	public TextView(){}

	public static void Render(Text text, string message)
	{
		if(text == null){ throw new NullTextLabelException(); }

		GameObject parentGameObject = text.gameObject;

		if(string.IsNullOrEmpty(message))
		{
			parentGameObject.SetActive(false);
			return;
		}

		parentGameObject.SetActive(true);
		text.text = message;
	}
}

public class NullTextLabelException : Exception
{
	public NullTextLabelException(){}
}
