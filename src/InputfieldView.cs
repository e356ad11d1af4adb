/*
 * Shows an InputField with the given text. For null or empty text it hides the field by default,
 * or shows it emptied when disable is false.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class InputfieldView
{
	public InputfieldView(){}

	public static void Render(InputField inputfield, string text, bool disable=true)
	{
		if (inputfield == null) {
			throw new NullInputfieldlException ();
		}

		GameObject parentGameObject = inputfield.gameObject;

		// disable if value is null only is disable flag is true
		if (string.IsNullOrEmpty (text) && disable) {
			parentGameObject.SetActive (false);
		} else if (string.IsNullOrEmpty (text) && !disable) {
			parentGameObject.SetActive (true);
			// Clears any text left from an earlier Render.
			inputfield.text = string.Empty;
		} else {
			parentGameObject.SetActive (true);
			inputfield.text = text;
		}
	}
}

public class NullInputfieldlException : Exception
{
	public NullInputfieldlException(){}
}
