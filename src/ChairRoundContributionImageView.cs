/*
 * Shows the chair's last-action badge: a sprite and text color chosen by action name, and the
 * round contribution as dollar text. Awake builds both maps from six action names, so renderView
 * needs Awake to have run. An unknown action logs an error, but the badge still shows with the
 * earlier sprite and color. renderCheckZeroSprite switches to a shorter simple image with no text,
 * and each renderView switches back to the sliced 133-high layout.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class ChairRoundContributionImageView : MonoBehaviour
{
    RectTransform rectTr;
    public Image lastActionImage;
    public Text roundContributionText;
    public Sprite raiseSprite, betSprite, callSprite, foldSprite, allInSprite, checkSprite, checkZeroSprite;
    /// <summary>
    /// Keys must match lastAction exactly, e.g. "all_in"; they are filled in Awake.
    /// </summary>
    public Dictionary<string, Sprite> actionSpriteMap;
    public Dictionary<string, Color> actionColorMap;

    /// <summary>
    /// call, raise and all_in use the dark text color; bet, fold and check use white.
    /// </summary>
    public Color darkColor = new Color(0, 0, 0, 0.8f);
    public Color whiteColor = new Color(1, 1, 1, 1);
    void Awake()
    {
        lastActionImage.preserveAspect = true;
        rectTr = GetComponent<RectTransform>();
        actionSpriteMap = new Dictionary<string, Sprite>();
        actionColorMap = new Dictionary<string, Color>();

        actionSpriteMap.Add("bet", betSprite);
        actionSpriteMap.Add("call", callSprite);
        actionSpriteMap.Add("raise", raiseSprite);
        actionSpriteMap.Add("fold", foldSprite);
        actionSpriteMap.Add("check", checkSprite);
        actionSpriteMap.Add("all_in", allInSprite);

        actionColorMap.Add("bet", whiteColor);
        actionColorMap.Add("call", darkColor);
        actionColorMap.Add("raise", darkColor);
        actionColorMap.Add("fold", whiteColor);
        actionColorMap.Add("check", whiteColor);
        actionColorMap.Add("all_in", darkColor);
    }

    public void renderView(ChairRenderingData chairRenderingData, long? roundContribution)
    {
        lastActionImage.type = Image.Type.Sliced;
        // Set before any early return, so a 65-high layout from renderCheckZeroSprite does not
        // carry over; the width stays as it is.
        rectTr.sizeDelta = new Vector2(rectTr.rect.width, 133);

        if (chairRenderingData.lastAction == null || chairRenderingData.chair.chairState == "Waiting")
        {
            gameObject.SetActive(false);
            return;
        }

        // A missing or zero contribution hides the badge.
        if(!roundContribution.HasValue || roundContribution.Value == 0)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);
        try
        {
        // A missing key throws KeyNotFoundException, which the catch logs, leaving the sprite and
        // color unchanged.
        RenderImage(lastActionImage, actionSpriteMap[chairRenderingData.lastAction]);
        roundContributionText.color = actionColorMap[chairRenderingData.lastAction];
        }
        catch(System.Exception e)
        {
            Debug.LogError("Invalid last Action " + e);
        }
        if (roundContribution != null)
        {
            RenderTextView(roundContributionText, "$" + NumberWithSuffix.Format(roundContribution.Value));
        }
        else
        {
            RenderTextView(roundContributionText, null);
        }
        gameObject.SetActive(true);
    }

    public void renderCheckZeroSprite()
    {
        lastActionImage.type = Image.Type.Simple;
        // Smaller and unsliced; renderView restores the size and type on its next call.
        rectTr.sizeDelta = new Vector2(rectTr.rect.width, 65);
        RenderImage(lastActionImage, checkZeroSprite);
        RenderTextView(roundContributionText, null);
        gameObject.SetActive(true);
    }

    public void disableView()
    {
        gameObject.SetActive(false);
    }

    void RenderTextView(Text textLabel, string text)
    {
        try
        {
            TextView.Render(textLabel, text);
        }
        catch (NullTextLabelException e) { }
    }
    void RenderImage(Image lastActionImage, Sprite sprite)
    {
        try
        {
            ImageView.Render(lastActionImage, sprite);
        }
        catch (NullTextLabelException e) { }
    }
}
