using System;
using System.Collections;
using System.IO;
using UnityEngine;

/// <summary>
/// Persistent singleton that hands out the coroutines for loading pictures from the network, with
/// an optional file cache, and for capturing and uploading a screenshot. The coroutines run on the
/// caller's StartCoroutine, so they stop with the view that started them.
/// </summary>
public class SpriteDownloader : MonoBehaviour {

	public static SpriteDownloader instance;

	/// <summary>
	/// Where the screenshots are posted (the image host's upload endpoint). Empty means no host is
	/// set, and an upload fails at once.
	/// </summary>
	public string cloudinaryUploadURL = "";

	/// <summary>
	/// The image host's unsigned upload preset, sent along when set.
	/// </summary>
	public string cloudinaryUploadPreset = "";

	void Awake () {
		if (instance == null) {
			instance = this;
		} else if (instance != this) {
			Destroy (gameObject);
		}
		DontDestroyOnLoad (gameObject);
	}

	/// <summary>
	/// Downloads the picture and hands it over as a sprite; a failed download hands over null.
	/// </summary>
	public IEnumerator LoadSpriteFromURL (string url, Action<Sprite> onLoadComplete) {
		WWW www = new WWW (url);
		yield return www;

		Sprite sprite = null;
		if (string.IsNullOrEmpty (www.error)) {
			sprite = createSprite (www.texture);
		} else {
			Debug.Log ("Sprite download failed for " + url + " : " + www.error);
		}

		if (onLoadComplete != null) {
			onLoadComplete (sprite);
		}
	}

	/// <summary>
	/// Reads the picture from the cache file when there is one; otherwise downloads it and keeps
	/// its bytes in that file for the next time. A file name without a folder is kept under
	/// Application.persistentDataPath. A failed download hands over null and writes no file.
	/// </summary>
	public IEnumerator LoadSpriteFromCacheOrDownloadFromURL (string url, string filePath, Action<Sprite> onLoadComplete) {
		string cachePath = Path.Combine (Application.persistentDataPath, filePath);

		if (File.Exists (cachePath)) {
			Texture2D cachedTexture = new Texture2D (2, 2);
			if (cachedTexture.LoadImage (File.ReadAllBytes (cachePath))) {
				if (onLoadComplete != null) {
					onLoadComplete (createSprite (cachedTexture));
				}
				yield break;
			}
		}

		WWW www = new WWW (url);
		yield return www;

		Sprite sprite = null;
		if (string.IsNullOrEmpty (www.error)) {
			sprite = createSprite (www.texture);
			try {
				File.WriteAllBytes (cachePath, www.bytes);
			} catch (Exception e) {
				Debug.Log ("Sprite not cached at " + cachePath + " : " + e.Message);
			}
		} else {
			Debug.Log ("Sprite download failed for " + url + " : " + www.error);
		}

		if (onLoadComplete != null) {
			onLoadComplete (sprite);
		}
	}

	/// <summary>
	/// Captures the whole screen once the frame is drawn and hands it over as PNG bytes.
	/// </summary>
	public IEnumerator takeScreenShotAndReturnData (Action<byte[]> onScreenShotDone) {
		yield return new WaitForEndOfFrame ();

		int width = Screen.width;
		int height = Screen.height;
		Texture2D screenTexture = new Texture2D (width, height);
		screenTexture.ReadPixels (new Rect (0, 0, width, height), 0, 0);
		screenTexture.Apply ();
		byte[] data = screenTexture.EncodeToPNG ();
		Destroy (screenTexture);

		if (onScreenShotDone != null) {
			onScreenShotDone (data);
		}
	}

	/// <summary>
	/// Posts the PNG to the image host as a form file. The host's reply text (its JSON, with url
	/// and secure_url) goes to onSuccess; the request's error goes to onError.
	/// </summary>
	public IEnumerator uploadToCloudinary (byte[] data, Action<string> onSuccess, Action<string> onError) {
		if (string.IsNullOrEmpty (cloudinaryUploadURL)) {
			if (onError != null) {
				onError ("No image upload URL is set");
			}
			yield break;
		}

		WWWForm form = new WWWForm ();
		form.AddBinaryData ("file", data, "screenshot.png", "image/png");
		if (!string.IsNullOrEmpty (cloudinaryUploadPreset)) {
			form.AddField ("upload_preset", cloudinaryUploadPreset);
		}

		WWW www = new WWW (cloudinaryUploadURL, form);
		yield return www;

		if (string.IsNullOrEmpty (www.error)) {
			if (onSuccess != null) {
				onSuccess (www.text);
			}
		} else {
			if (onError != null) {
				onError (www.error);
			}
		}
	}

	private static Sprite createSprite (Texture2D texture) {
		if (texture == null) {
			return null;
		}
		return Sprite.Create (texture, new Rect (0, 0, texture.width, texture.height), new Vector2 (0.5f, 0.5f));
	}
}
