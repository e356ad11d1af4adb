using UnityEngine;
using UnityEngine.UI;
using System;

public class ImageView
{
	public ImageView(){}

	/// <summary>
	/// With no src, the image is hidden unless disable is false and a default sprite exists.
	/// </summary>
	public static void Render(Image img, Sprite src, Sprite defaultSprite=null, bool disable=true)
	{
		if(img==null){
			throw new NullImageViewException();
		}

		GameObject parentGameObject = img.gameObject;

		if(src == null && disable){
			parentGameObject.SetActive(false);
		} else if(src == null && !disable) {
			if(defaultSprite==null)
			{
				parentGameObject.SetActive (false);
				return;
			}

			img.sprite = defaultSprite;
			parentGameObject.SetActive(true);
		} else {
			parentGameObject.SetActive(true);
			img.sprite = src;
		}
	}

	public static void RenderWithText(Image img, Text txt, string msg)
	{
		if(img == null){ throw new NullImageViewException();}

		GameObject parentGameObject = img.gameObject;

		// Hides the object if there is no message, no text component or no sprite on the image.
		if(string.IsNullOrEmpty(msg) || txt == null || img.sprite == null)
		{
			parentGameObject.SetActive(false);
			return;
		}

		parentGameObject.SetActive(true);
		txt.text = msg;
	}
}


public class NullImageViewException : Exception
{
	public NullImageViewException(){}
}
