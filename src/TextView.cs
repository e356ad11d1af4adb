using UnityEngine;
using UnityEngine.UI;
using System;

public class TextView
{
	public TextView(){}

	public static void Render(Text textLabel, string text)
	{
		if(textLabel == null){ throw new NullTextLabelException(); }

		GameObject parentGameObject = textLabel.gameObject;

		// Null or empty text hides the label and leaves its previous text in place.
		if(string.IsNullOrEmpty(text))
		{
			parentGameObject.SetActive(false);
			return;
		}

		parentGameObject.SetActive(true);
		textLabel.text = text;
	}
}

public class NullTextLabelException : Exception
{
	public NullTextLabelException(){}
}
