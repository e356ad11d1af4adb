/*
 * Builds a full-screen dimming overlay once at start. A screen-sized texture is filled with black
 * at 0.82 alpha, then a rectangle centred on the highlighted image's screen position is made fully
 * transparent, and the result replaces the overlay image's sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialModeBackgroundPanelController : MonoBehaviour
{
	public Image img;

	public Image imageToHighlight;

	void Start()
	{
		clearPixelsAt(imageToHighlight);
	}

	//clear pixel on tutorial screen where image to be highlighted is at that time
	private void clearPixelsAt(Image imageToHighlight)
	{
		if (img == null || imageToHighlight == null) { return; }

		Sprite sprite = img.sprite;
		if (sprite == null) { return; }

		Texture2D texture = new Texture2D(Screen.width, Screen.height);

		fillBaseColor(texture);

		RectTransform rectTr = imageToHighlight.rectTransform;
		Vector2 imageToHighlightScreenPos = Camera.main.WorldToScreenPoint(rectTr.transform.position);
		// The cut-out is centred on the image's screen point; for example, a point at (500, 300)
		// with a 200 by 100 rect clears x from 400 to 599 and y from 250 to 349.
		int imageToHighlightMinX = (int)(imageToHighlightScreenPos.x - rectTr.rect.width / 2);
		int imageToHighlightMinY = (int)(imageToHighlightScreenPos.y - rectTr.rect.height / 2);
		int imageToHighlightWidth = (int)(rectTr.rect.width);
		int imageToHighlightHeight = (int)(rectTr.rect.height);

		int imageToHighlightMaxX = imageToHighlightMinX + imageToHighlightWidth;
		int imageToHighlightMaxY = imageToHighlightMinY + imageToHighlightHeight;

		for (int i = imageToHighlightMinX; i < imageToHighlightMaxX; i++)
		{
			for (int j = imageToHighlightMinY; j < imageToHighlightMaxY; j++)
			{
				int widthX = imageToHighlightWidth + i - imageToHighlightMaxX;
				int heightY = imageToHighlightHeight + j - imageToHighlightMaxY;

				Color color = new Color(0, 0, 0, 0);
				texture.SetPixel(i, j, color);
			}
		}

		texture.Apply();
		// Apply runs first so the pixel changes reach the texture; the sprite uses a centre pivot
		// and 100 pixels per unit.
		sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f), 100);
		img.sprite = sprite;
	}

	//fill base image color at full screen and make it alpha 0.82
	private void fillBaseColor(Texture2D texture)
	{
		for (int x = 0; x < texture.width; x++)
		{
			for (int y = 0; y < texture.height; y++)
			{
				Color color = new Color(0, 0, 0, 0.82f);
				texture.SetPixel(x, y, color);
			}
		}
	}
}
