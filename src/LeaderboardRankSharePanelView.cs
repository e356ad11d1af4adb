using System;
using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json;

/// <summary>
/// Leaderboard rank share panel view.
/// </summary>
public class LeaderboardRankSharePanelView : MonoBehaviour
{
    /// <summary>
    /// The profile pic image.
    /// </summary>
    public Image profilePicImage;

    /// <summary>
    /// The default sprite.
    /// </summary>
    public Sprite defaultSprite;

    /// <summary>
    /// The alias name.
    /// </summary>
    public Text aliasName;

    /// <summary>
    /// The level value text.
    /// </summary>
    public Text levelValueText;

    /// <summary>
    /// The level view object.
    /// </summary>
    public GameObject levelViewObj;

    /// <summary>
    /// The global rank text.
    /// </summary>
    public Text globalRankText;

    /// <summary>
    /// The regional rank text.
    /// </summary>
    public Text regionalRankText;

    /// <summary>
    /// The regional flag image.
    /// </summary>
    public Image regionalFlagImage;

    /// <summary>
    /// The default regional flag sprite.
    /// </summary>
    public Sprite defaultRegionalFlagSprite;

    /// <summary>
    /// The share rank button.
    /// </summary>
    public Button shareRankButton;

    /// <summary>
    /// The buttons area object.
    /// </summary>
    public GameObject buttonsAreaObj;

    /// <summary>
    /// The global rank view object.
    /// </summary>
    public GameObject globalRankViewObj;

    /// <summary>
    /// The regional rank view object.
    /// </summary>
    public GameObject regionalRankViewObj;

    /// <summary>
    /// The back button.
    /// </summary>
    public Button backButton;

    /// <summary>
    /// The god ray tr.
    /// </summary>
    public Transform godRayTr;

    /// <summary>
    /// The uploaded image URL.
    /// </summary>
    string uploadedImageURL;

    /// <summary>
    /// The cloudinary resp.
    /// </summary>
    string cloudinaryResp;

    /// <summary>
    /// The leaderboard panel view.
    /// </summary>
    public LeaderboardPanelView leaderboardPanelView;

    /// <summary>
    /// The leaderboard rank model.
    /// </summary>
    LeaderboardRankModel leaderboardRankModel;


    #region LeaderboardRankShareView Builder

    /// <summary>
    /// Ons the enable share view.
    /// </summary>
    /// <param name="userProfile">User profile.</param>
    /// <param name="leaderboardRankModel">Leaderboard rank model.</param>
    /// <param name="userLevelModel">User level model.</param>
    public void onEnableShareView(UserProfile userProfile,LeaderboardRankModel leaderboardRankModel,UserLevelModel userLevelModel)
    {
        // Activated first so the coroutines started below can run; StartCoroutine fails on an
        // inactive object.
        gameObject.SetActive(true);

        this.leaderboardRankModel = leaderboardRankModel;

        RenderTextView(aliasName, TruncateLongString.Format(userProfile.alias,10));

        // The picture is downloaded again only when the cached sprite came from a different URL;
        // otherwise the cached sprite is reused.
        if (userProfile.currentProfilePictureURL != userProfile.profilePictureURL)
        {
            downloadAndUpdateProfilePic(userProfile.profilePictureURL);
        }
        else{
            RenderImageView(profilePicImage,userProfile.profilePicSprite,false);
        }

        if (userLevelModel != null && userLevelModel.currentLevel != null)
        {
            RenderTextView(levelValueText, userLevelModel.currentLevel.Value.ToString());
            levelViewObj.SetActive(true);
        }
        else
        {
            RenderTextView(levelValueText, null);
            levelViewObj.SetActive(false);      
        }

        if (leaderboardRankModel.global_rank != null)
        {
            RenderTextView(globalRankText, leaderboardRankModel.global_rank.Value.ToString());
        }
        else
        {
            RenderTextView(globalRankText, "NA");
        }

        if (leaderboardRankModel.country_rank != null)
        {
            RenderTextView(regionalRankText, leaderboardRankModel.country_rank.Value.ToString());
        }
        else
        {
            RenderTextView(regionalRankText, "NA");
        }

        setCountryFlag(regionalFlagImage,leaderboardRankModel.country_code);
        shareRankButton.onClick.RemoveAllListeners();
        shareRankButton.onClick.AddListener(()=>onShareClicked());
        backButton.onClick.RemoveAllListeners();
        backButton.onClick.AddListener(()=>onBackClicked());
    }

    #endregion

    void Update()
    {
        // Upload callbacks only store the raw response; it is parsed here on the main thread and
        // cleared afterwards, so each response is handled once.
        if(!String.IsNullOrEmpty(cloudinaryResp))
        {
            try
            {
                CloudinaryImageUpload cloud = JsonConvert.DeserializeObject<CloudinaryImageUpload>(cloudinaryResp);

                // secureUrl is preferred over url when both are present.
                if (!String.IsNullOrEmpty(cloud.secureUrl))
                {
                    uploadedImageURL = cloud.secureUrl;

                }
                else if (!String.IsNullOrEmpty(cloud.url))
                {
                    uploadedImageURL = cloud.url;
                }

                // Re-entering onShareClicked with uploadedImageURL set takes the share branch. If
                // neither URL is present it takes another screenshot instead.
                onShareClicked();



            }catch{
                
            }

            // Cleared even after a parse failure so a bad response is not retried every frame.
            cloudinaryResp = null;
        }

        // Spins the rays at 20 degrees per second, independent of frame rate.
        godRayTr.Rotate(-Vector3.forward * 20 * Time.deltaTime);
    }

    /// <summary>
    /// Sets the country flag.
    /// </summary>
    /// <param name="image">Image.</param>
    /// <param name="ctryCode">Ctry code.</param>
    void setCountryFlag(Image image,string ctryCode) {
        try {
			if (!String.IsNullOrEmpty (ctryCode)) {
                    
                Sprite countrySprite = CountryFlagsDownloader.instance.getCountrySprite(ctryCode);

                if(countrySprite != null)
                {
                    image.sprite = countrySprite;
                }else{
                    image.sprite = defaultRegionalFlagSprite;
                }
					
			} else {
                    

                image.sprite = defaultRegionalFlagSprite;
			}
		} catch (NullImageViewException) {
				
		}
	}

    /// <summary>
    /// Downloads the and update profile pic.
    /// </summary>
    /// <param name="profilePictureURL">Profile picture URL.</param>
    void downloadAndUpdateProfilePic(string profilePictureURL)
    {
        // An empty URL goes straight to completion with null, and RenderImageView then falls back
        // to defaultSprite.
        if (String.IsNullOrEmpty(profilePictureURL))
        {
            onDownloadComplete(null);
        }
        else
        {
            StartCoroutine(SpriteDownloader.instance.LoadSpriteFromURL(profilePictureURL, (Sprite sprite) => onDownloadComplete(sprite)));
        }
    }

    /// <summary>
    /// Ons the download complete.
    /// </summary>
    /// <param name="sprite">Sprite.</param>
    void onDownloadComplete(Sprite sprite)
    {
        RenderImageView(profilePicImage,sprite,false);

    }

    /// <summary>
    /// Renders the text view.
    /// </summary>
    /// <param name="text">Text.</param>
    /// <param name="message">Message.</param>
    void RenderTextView(Text text,string message)
    {
        try
        {
            TextView.Render(text, message);
        }
        catch (NullTextLabelException)
        {}
    }

    /// <summary>
    /// Renders the image view.
    /// </summary>
    /// <param name="image">Image.</param>
    /// <param name="sprite">Sprite.</param>
    /// <param name="disable">If set to <c>true</c> disable.</param>
    void RenderImageView(Image image,Sprite sprite,bool disable)
    {
        try
        {
            ImageView.Render(image, sprite, defaultSprite, disable);
        }
        catch (NullImageViewException)
        {}
    }

    /// <summary>
    /// Ons the share clicked.
    /// </summary>
    void onShareClicked()
    {
        // The first click captures and uploads a screenshot. Once a URL is stored, later clicks
        // share it directly and skip the upload.
        if (String.IsNullOrEmpty(uploadedImageURL))
        {
            // Hides the buttons so they do not appear in the captured image.
            setScreenShotsObject(false);

			StartCoroutine(SpriteDownloader.instance.takeScreenShotAndReturnData(onScreenShotDone));
            
        }
        else{

            string shareRankDescription = null;

            if(leaderboardRankModel.country_rank != null)
            {
                // global_rank is nullable, so a missing value prints as an empty string here.
                shareRankDescription = "My Rank in Poker Square Leaderboard\n" + "Global rank : "+ leaderboardRankModel.global_rank.ToString() + "\n" + "Regional rank : " + leaderboardRankModel.country_rank.ToString();
            }else{
                shareRankDescription = "My Rank in Poker Square Leaderboard\n" + "Global rank : " + leaderboardRankModel.global_rank.ToString();
            }


			BranchInvitation.shareLeaderboardRank("Poker Square",
												  shareRankDescription,
                                                  uploadedImageURL);
        }
    }

    /// <summary>
    /// Sets the screen shots object.
    /// </summary>
    /// <param name="val">If set to <c>true</c> value.</param>
    void setScreenShotsObject(bool val)
    {
        shareRankButton.gameObject.SetActive(val);
        buttonsAreaObj.SetActive(val);
        backButton.gameObject.SetActive(val);

        shareRankButton.interactable = val;
        backButton.interactable = val;

        // The regional rank view is hidden during the capture only when there is no country rank,
        // and is restored afterwards with the other elements.
        if(leaderboardRankModel.country_rank == null)
        {
            regionalRankViewObj.SetActive(val);
        }

    }

    /// <summary>
    /// Ons the screen shot done.
    /// </summary>
    /// <param name="data">Data.</param>
    void onScreenShotDone(byte[] data)
    {
        // Controls are restored as soon as the capture is done, before the upload starts.
        setScreenShotsObject(true);
        ProgressLoadingUpdates.BroadcastShowMessage();
        StartCoroutine(SpriteDownloader.instance.uploadToCloudinary(data, onCloudinaryUploadSuccess, onCloudinaryUploadError));
    }

    /// <summary>
    /// Ons the cloudinary upload success.
    /// </summary>
    /// <param name="resp">Resp.</param>
    void onCloudinaryUploadSuccess(string resp)
    {
        ProgressLoadingUpdates.BroadcastHideMessage();
        // Stored for Update to process rather than handled in the callback.
        cloudinaryResp = resp;
    }

    /// <summary>
    /// Ons the cloudinary upload error.
    /// </summary>
    /// <param name="error">Error.</param>
    void onCloudinaryUploadError(string error)
    {
        ProgressLoadingUpdates.BroadcastHideMessage();
        Debug.Log("Cloudinary Error Resp "+error);
    }

    /// <summary>
    /// Ons the back clicked.
    /// </summary>
    void onBackClicked()
    {
        gameObject.SetActive(false);
    }
}
