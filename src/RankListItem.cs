/*
 * Fills one leaderboard row from a LeaderboardUser: alias, rank, points, level with star, country
 * flag and avatar. Text and flag fallbacks are applied synchronously. The avatar downloads in a
 * coroutine on this row and falls back to defaultAvatar on error. Clicking the avatar plays the
 * click sound, requests that user's gameplay profile, then invokes the static onProfileClicked
 * delegate shared by every row. Null-label exceptions thrown while rendering text or images are
 * swallowed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json;
using System.Collections;

public class RankListItem : MonoBehaviour
{
    public Image profile_pic;
    public Sprite defaultAvatar;
    public Text aliasName;
    public Text levelvalue;
    public GameObject levelStar;
    public Image country_flag;
    public Sprite defaultFlag;
    public Text score;
    public Text rank;
    public Image currentPlayerHighlightImage;
    public Button profilePicItem;

     
    public delegate void OnProfileClicked();

    /// <summary>
    /// Static, so one subscriber is notified for clicks on any row.
    /// </summary>
    public static OnProfileClicked onProfileClicked;

    public void RenderListView(LeaderboardUser rankModel)
    {
        // An empty name clears the alias but leaves currentPlayerHighlightImage as the row's
        // previous render set it.
        if (!string.IsNullOrEmpty(rankModel.name)) {
            
            if (rankModel.current_user)
            {
                RenderTextView(aliasName, "YOU");
                currentPlayerHighlightImage.enabled = true;
            }
            else {
                // Names go through TruncateLongString.Format with a limit of 7; the current user's
                // own name is replaced by "YOU".
                RenderTextView(aliasName, TruncateLongString.Format(rankModel.name.ToString(), 7));
                currentPlayerHighlightImage.enabled = false;
            }

        }
        else {
            RenderTextView(aliasName, null);
        }

        if (rankModel.rank != null)
        {
            // For example, rank 12 renders as "12.".
            String value = rankModel.rank.ToString() + ".";
            // The rank label is optional on a row, so it is checked before rendering.
            if(rank != null)
            RenderTextView(rank, value);
        }
        else {

            if (rank != null)
            RenderTextView(rank, null);
        }

        // A score of 0 is rendered the same as a missing score.
        if (rankModel.points != null && rankModel.points != 0)
        {
            RenderTextView(score, rankModel.points.ToString());
        }
        else {
            RenderTextView(score, null);
        }

        // The star appears only when a level is present.
        if (rankModel.level != null)
        {
            String value = rankModel.level.ToString();
            RenderTextView(levelvalue, value);
            levelStar.SetActive(true);
        }
        else {
            RenderTextView(levelvalue, null);
            levelStar.SetActive(false);
        }
       

        if (!string.IsNullOrEmpty(rankModel.country_code))
        {
            RenderImageView(country_flag, rankModel.country_code);
        }
        else {
            RenderImageView(country_flag, string.Empty);
        }

        if (!string.IsNullOrEmpty(rankModel.profile_pic))
        {
            // Until the download finishes, the row keeps whatever sprite it already had.
            StartCoroutine(setImage(rankModel.profile_pic.ToString()));
        }
        else {
            profile_pic.sprite = defaultAvatar;
        }

        // ADD PROFILE CLICK EVENT 
        profilePicItem.onClick.RemoveAllListeners();
        // Old listeners are cleared first so a reused row never requests the previous user's
        // profile. The lambda captures rankModel and reads userId when clicked.
        profilePicItem.onClick.AddListener(() => {
            profilePicItemClicked(rankModel.userId);
        });
    }

    private void RenderTextView(Text text,string message)
    {
        try
        {
            // A NullTextLabelException from TextView.Render is ignored, so one bad label does not
            // stop the rest of the row.
            TextView.Render(text, message);
        }
        catch (NullTextLabelException)
        {
        }
    }

    private void RenderImageView(Image image, string ctryCode)
    {
        try
        {
            if (!string.IsNullOrEmpty(ctryCode))
            {
                // If the downloader has no sprite for the code (null), defaultFlag is used.
                Sprite spr = CountryFlagsDownloader.instance.getCountrySprite(ctryCode);
                if (spr != null)
                {
                    image.sprite = spr;
                }
                else{
                    image.sprite = defaultFlag;
                }

            }
            else{
                image.sprite = defaultFlag;
            }
        }
        catch (NullImageViewException)
        {
        }
    }

    private IEnumerator setImage(string url) {
        WWW www = new WWW(url);
        yield return  www;

        if (string.IsNullOrEmpty(www.error))
        {
            Texture2D tex = www.texture;
            // The full texture becomes the sprite, with its pivot at the bottom-left corner (0,0).
            profile_pic.sprite = Sprite.Create(tex, new Rect(0.0f, 0.0f, tex.width, tex.height), new Vector2(0, 0));
        }
        else {
            profile_pic.sprite = defaultAvatar;
        }
        // The WWW is disposed on both the success and the error path.
        www.Dispose();
    }
     
    private void profilePicItemClicked(String userID) {

        EffectsUpdates.BroadcastButtonClickSound();

        Debug.Log("User Profile image Clicked for user: " + userID);
        GameplayProfileApi profileApi = new GameplayProfileApi();
        profileApi.sendGameplayProfileEvent(UserProfileChannel.getGameplayProfile(userID), null, null, null);

        if (onProfileClicked != null) { onProfileClicked(); }
    }
}
