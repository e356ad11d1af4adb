/*
 * Static helpers that show or hide an Image's GameObject depending on whether there is something
 * to display. Both throw NullImageViewException when the Image itself is null.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class ImageView
{
	public ImageView(){}

	/// <summary>
	/// With no sprite, the image is hidden unless disable is false and a default sprite exists.
	/// </summary>
	public static void Render(Image image, Sprite sprite, Sprite defaultSprite=null, bool disable=true)
	{
		if(image==null){
			throw new NullImageViewException();
		}

		GameObject parentGameObject = image.gameObject;

		if(sprite == null && disable){
			parentGameObject.SetActive(false);
		} else if(sprite == null && !disable) {
			if(defaultSprite==null)
			{
				parentGameObject.SetActive (false);
				return;
			}

			image.sprite = defaultSprite;
			parentGameObject.SetActive(true);
		} else {
			parentGameObject.SetActive(true);
			image.sprite = sprite;
		}
	}

	public static void RenderWithText(Image img, Text txt, string msg)
	{
		if(img == null){ throw new NullImageViewException();}

		GameObject parentGameObject = img.gameObject;

		// Hides the image unless it already has a sprite and both the message and the Text exist;
		// this method never changes the sprite.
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
