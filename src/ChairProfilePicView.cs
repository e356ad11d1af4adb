/*
 * Shows a player's profile picture and level badge. A download is skipped when the URL equals the
 * last one loaded and a sprite is set; otherwise the default sprite, taken from the image in
 * Awake, shows while SpriteDownloader fetches the new one.
 */
using UnityEngine;
using UnityEngine.UI;
using GameUpdates;

public class ChairProfilePicView : MonoBehaviour
{
    public Image chairProfileImageView;
    string currentProfileURL;
    public GameObject levelValueObject;
    public Text levelValueText;

    Sprite defaultSprite;

    void Awake()
    {
        if (chairProfileImageView != null)
        {
            defaultSprite = chairProfileImageView.sprite;
        }
    }

    public void renderImage(string profilePicUrl, long? currentLevel)
    {
        RenderProfilePic(profilePicUrl);
        // A null level hides the badge and clears its text.
        if (currentLevel != null)
        {
            levelValueObject.SetActive(true);
            RenderTextView(levelValueText, currentLevel.Value.ToString());
        }
        else
        {
            levelValueObject.SetActive(false);
            RenderTextView(levelValueText, null);
        }
    }

    void RenderProfilePic(string profilePicURL)
    {
        // An empty URL keeps whatever sprite is showing.
        if (string.IsNullOrEmpty(profilePicURL))
        {
            return;
        }
        // currentProfileURL is set only when a download completes, so until then each render of
        // the same URL starts another download.
        if (currentProfileURL == null || currentProfileURL != profilePicURL || chairProfileImageView.sprite == null)
        {
            chairProfileImageView.sprite = defaultSprite;
            StartCoroutine(SpriteDownloader.instance.LoadSpriteFromURL(profilePicURL,
            (Sprite sprite) =>
            {
                onDownloadComplete(sprite, profilePicURL);
            }));
        }
    }

    void onDownloadComplete(Sprite sprite, string profilePictureURL)
    {
        chairProfileImageView.sprite = sprite;
        currentProfileURL = profilePictureURL;
    }

    void RenderTextView(Text text, string message)
    {
        try
        {
            TextView.Render(text, message);
        }
        catch (NullTextLabelException e) { }
    }
}
