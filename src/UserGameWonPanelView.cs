/*
 * Shows the win panel after a game and handles its buttons and sharing. renderPanelView fills the
 * avatar, alias, level, rank and winnings from the popup's UserGameWonModel, builds the share text
 * along the way, wires the buttons and starts the animation. A share click takes a screenshot with
 * the buttons hidden and uploads it. The upload callback only stores the response, and Update
 * parses it on a later frame: it either creates a short link and posts it to Facebook or opens the
 * general invite. The uploaded URL and the link are cached, so later share clicks skip the upload
 * until exit or play again resets them.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;
using Newtonsoft.Json;

public class UserGameWonPanelView : MonoBehaviour
{

    public Image profilePicImage;
    public Sprite defaultSprite;
    public Text aliasName;
    public Text userLevelValue;
    public GameObject userLevelStarObj;
    public Text userRank;
    public GameObject rankBadgeObj;
    public Text winningChipsValue;
    public Text winningGoldValue;
    public Button playAgain;
    public Button exitToLobby;
    public Button fbShare, socialShare;
    public GameObject buttonsAreaObj;

    public UserGameWonAnimationView userGameWonAnimationView;

    /// <summary>
    /// True from the start of renderPanelView until exit or play again; isItActive exposes it.
    /// </summary>
    private bool hasRendered = false;
    /// <summary>
    /// Short link from the last successful link creation; while it is set, a Facebook share posts
    /// it without taking a new screenshot.
    /// </summary>
    private string branchURL;

    /// <summary>
    /// URL of the uploaded screenshot; while it is set, a social share reuses it.
    /// </summary>
    private string uploadedImageURL;
    /// <summary>
    /// "FBSHARE" or "SOCIALSHARE", set by addButtonListeners; onShareClicked, Update and
    /// setScreenShotsObject branch on it with Equals, so addButtonListeners must have run before
    /// any of them.
    /// </summary>
    private string activeShareEvent;
    /// <summary>
    /// Raw upload response passed from the upload callback to Update, which clears it after one
    /// attempt.
    /// </summary>
    private string cloudinaryResp;
    private string shareDescription;

    public bool isItActive()
    {
        return hasRendered;
    }

    public void renderPanelView(PopUpModel popUpModel)
    {
        try
        {
            // Set before anything else, so isItActive reports true even if a later step throws and
            // the catch below swallows the exception.
            hasRendered = true;
            // The cast throws if data holds another type; the empty catch then swallows it,
            // leaving hasRendered true.
            UserGameWonModel userGameWonModel = (UserGameWonModel)popUpModel.data;
            gameObject.SetActive(true);
            downloadAndUpdateProfilePic(userGameWonModel.profilePicUrl);
            RenderTextView(aliasName, userGameWonModel.aliasName);
            // A level of 0 or below hides the star and clears the text.
            if (userGameWonModel.userLevel > 0)
            {
                userLevelStarObj.SetActive(true);
                RenderTextView(userLevelValue, userGameWonModel.userLevel.ToString());
            }
            else
            {
                userLevelStarObj.SetActive(false);
                RenderTextView(userLevelValue, null);
            }
            if (userGameWonModel.chairRank != null)
            {
                rankBadgeObj.SetActive(true);
                RenderTextView(userRank, userGameWonModel.chairRank.ToString());
                // This is the only assignment of shareDescription; the winnings text below is
                // appended, so without a rank it builds on whatever value the field already holds.
                shareDescription = "Hey, I achieved rank " + userGameWonModel.chairRank.ToString() + " in the tournament.";
            }
            else
            {
                rankBadgeObj.SetActive(false);
                RenderTextView(userRank, null);
            }
            if (userGameWonModel.winningValue != null)
            { 
                // Zero or negative winnings clear the label and add nothing to the share text.
                if (userGameWonModel.winningValue > 0)
                {
                    RenderTextView(winningChipsValue, "$" + NumberWithComma.Format((long)userGameWonModel.winningValue));
                    shareDescription += "\nI won $" + NumberWithComma.Format((long)userGameWonModel.winningValue) + " Chips";
                }
                else
                {
                    RenderTextView(winningChipsValue, null);
                }
            }
            else
            {
                RenderTextView(winningChipsValue, null);
            }
            if (userGameWonModel.winningGolds != null)
            {
                if (userGameWonModel.winningGolds > 0)
                {
                    RenderTextView(winningGoldValue, NumberWithComma.Format((long)userGameWonModel.winningGolds));
                    // Example: 1 gold adds " and 1 Gold", and 3 golds add " and 3 Golds"; the
                    // phrase starts with " and " even when no chips line was added.
                    shareDescription += " and " + returnGoldString(userGameWonModel.winningGolds);
                }
                else
                {
                    RenderTextView(winningGoldValue, null);
                }
            }
            else
            {
                RenderTextView(winningGoldValue, null);
            }
            // The listeners are rewired on every render, and the share mode is chosen again from
            // the current Facebook login state.
            addButtonListeners();
            userGameWonAnimationView.onAnimateUserGameWonView();
        }
        catch
        {
        
        }
    }

    private void downloadAndUpdateProfilePic(string profilePictureURL)
    {
        if (string.IsNullOrEmpty(profilePictureURL))
        {
            // An empty URL skips the download and passes null, leaving ImageView.Render to use
            // defaultSprite.
            onDownloadComplete(null);
        }
        else
        {
            // The sprite arrives through the callback when the download coroutine finishes.
            StartCoroutine(SpriteDownloader.instance.LoadSpriteFromURL(profilePictureURL, (Sprite sprite) =>
                onDownloadComplete(sprite)));
        }
    }

    private void onDownloadComplete(Sprite sprite)
    {
        RenderImageView(profilePicImage, sprite, false);
    }

    private void addButtonListeners()
    {
        exitToLobby.onClick.RemoveAllListeners();
        exitToLobby.onClick.AddListener(() => exitToLobbyClicked());

        playAgain.onClick.RemoveAllListeners();
        playAgain.onClick.AddListener(() => playAgainClicked());

        fbShare.onClick.RemoveAllListeners();
        socialShare.onClick.RemoveAllListeners();
        // Only one share button is shown: the Facebook one when the player is logged in, otherwise
        // the general one.
        if (FacebookController.isLoggedIn())
        {
            fbShare.gameObject.SetActive(true);
            socialShare.gameObject.SetActive(false);
            activeShareEvent = "FBSHARE";
            fbShare.onClick.AddListener(() => onShareClicked());
        }
        else
        {
            fbShare.gameObject.SetActive(false);
            socialShare.gameObject.SetActive(true);
            activeShareEvent = "SOCIALSHARE";
            socialShare.onClick.AddListener(() => onShareClicked());
        }
    }


    private void exitToLobbyClicked()
    {
        EffectsUpdates.BroadcastButtonClickSound();
        // Clearing the cached link and image makes the next win panel upload and create its link
        // again.
        hasRendered = false;
        branchURL = null;
        uploadedImageURL = null;
        TournamentOverView.instance.isTournamentWonorOverPanel = false;
        // Unlike playAgainClicked, this does not deactivate the panel.
        TableUpdates.instance.exitToLobby();
    }

    private void playAgainClicked()
    {
        EffectsUpdates.BroadcastButtonClickSound();
        hasRendered = false;
        branchURL = null;
        uploadedImageURL = null;
        TournamentOverView.instance.isTournamentWonorOverPanel = false;
        DisablePanel();
        TableUpdates.instance.playAgainClicked();
    }
    private void onShareClicked()
    {
        EffectsUpdates.BroadcastButtonClickSound();
        if (activeShareEvent.Equals("FBSHARE"))
        {
            DeltaDNAMAEvents.BroadcastFBShareClickedAfterUserWonGameEvent();
            // The first Facebook share goes screenshot, upload, link, post; later clicks with
            // branchURL set post the cached link at once.
            if (string.IsNullOrEmpty(branchURL))
            {
                // Hides the buttons before the capture so they are not in the image;
                // onScreenShotDone restores them.
                setScreenShotsObject(false);
                StartCoroutine(SpriteDownloader.instance.takeScreenShotAndReturnData(onScreenShotDone));
            }
            else
            {
                ShareOnFbBranchURL();
            }
        }
        else if (activeShareEvent.Equals("SOCIALSHARE"))
        {
            // Social share checks the uploaded image URL instead, because it needs no short link.
            if (string.IsNullOrEmpty(uploadedImageURL))
            {
                setScreenShotsObject(false);
                StartCoroutine(SpriteDownloader.instance.takeScreenShotAndReturnData(onScreenShotDone));
            }
            else
            {
                BranchInvitation.inviteFriendAfterGameWon("Poker Square", shareDescription, uploadedImageURL);
            }
        }
    }

    void Update()
    {
        // The upload callback only stores the string, so the response is parsed and acted on here
        // in the frame loop.
        if (!string.IsNullOrEmpty(cloudinaryResp))
        {
            try
            {
                CloudinaryImageUpload cloudinaryUploadResp = JsonConvert.DeserializeObject<CloudinaryImageUpload>(cloudinaryResp);
                // secureUrl is preferred over url; if neither is set, uploadedImageURL keeps its
                // previous value.
                if (!string.IsNullOrEmpty(cloudinaryUploadResp.secureUrl))
                {
                    uploadedImageURL = cloudinaryUploadResp.secureUrl;
                }
                else if (!string.IsNullOrEmpty(cloudinaryUploadResp.url))
                {
                    uploadedImageURL = cloudinaryUploadResp.url;
                }
                if (!string.IsNullOrEmpty(uploadedImageURL))
                {
                    if (activeShareEvent.Equals("FBSHARE"))
                    {
                        generateLinkAndInviteFriends(
                            BranchInvitation.inviteFriendThroughFacebook("Poker Square", shareDescription, uploadedImageURL));
                    }
                    else if (activeShareEvent.Equals("SOCIALSHARE"))
                    {
                        BranchInvitation.inviteFriendAfterGameWon("Poker Square", shareDescription, uploadedImageURL);
                    }
                }
            }
            catch
            {
            }
            // Cleared even after a parse error, so each response is handled once rather than on
            // every frame.
            cloudinaryResp = null;
        }
    }

    private void onScreenShotDone(byte[] data)
    {
        // Restores the buttons right after the capture, then shows the loading message while the
        // upload runs.
        setScreenShotsObject(true);
        ProgressLoadingUpdates.BroadcastShowMessage();
        StartCoroutine(SpriteDownloader.instance.uploadToCloudinary(data, onCloudinaryUploadSuccess, onCloudinaryUploadError));
    }

    /// <summary>
    /// With true it restores the share button state that addButtonListeners set for the active
    /// mode. With false it swaps which share button is active, hides the buttons area and disables
    /// fbShare, exit and play again; socialShare's interactable flag is left untouched.
    /// </summary>
    private void setScreenShotsObject(bool val)
    {
        if (activeShareEvent.Equals("FBSHARE"))
        {
            fbShare.gameObject.SetActive(val);
            socialShare.gameObject.SetActive(!val);
        }
        else
        {
            fbShare.gameObject.SetActive(!val);
            socialShare.gameObject.SetActive(val);
        }
        buttonsAreaObj.SetActive(val);
        fbShare.interactable = val;
        exitToLobby.interactable = val;
        playAgain.interactable = val;
    }


    private void onCloudinaryUploadSuccess(string resp)
    {
        ProgressLoadingUpdates.BroadcastHideMessage();
        // Only stores the response, and Update handles it on a later frame.
        cloudinaryResp = resp;
    }

    private void generateLinkAndInviteFriends(BranchLinkCreatorObject creatorObject)
    {
        // Adds the screen size in pixels as the Open Graph image width and height for the link.
        creatorObject.universalObject.metadata.Add("$og_image_width", Screen.width + "");
        creatorObject.universalObject.metadata.Add("$og_image_height", Screen.height + "");

        Branch.getShortURL(creatorObject.universalObject, creatorObject.linkProperties, (string url, string error) =>
        {
            // On failure nothing is cached, so the next Facebook share click repeats the
            // screenshot and upload.
            if (error != null || String.IsNullOrEmpty(url))
            {
                Debug.LogError("Fb App Invite Branch.getShortURL failed: " + error);
            }
            else
            {

                Debug.Log("The Share URL Is  " + url);
                // Cached so that later Facebook shares skip the whole upload-and-link path.
                branchURL = url;
                BranchEvent.sendEvent("Invite Through FB Share");
                new ShareLinkAPI().sendSharedLinkEvent(SocialChannel.sharedLink(url, string.Empty), onUserSharedLinkSuccess);
                ShareOnFbBranchURL();
            }
        });
    }

    private void ShareOnFbBranchURL()
    {
        FacebookController.instance.PublishFacebook(branchURL, "Poker Square", "CHEERS!!", "Hurray I won the tournament.");
    }

    public void onUserSharedLinkSuccess(ChannelResponse channelResponse)
    {
        Debug.Log("Shared Link success: " + channelResponse.data.ToString());
    }

    private void onCloudinaryUploadError(string error)
    {
        ProgressLoadingUpdates.BroadcastHideMessage();
        Debug.Log("Cloudinary Error Resp " + error);
    }
    private void DisablePanel()
    {
        gameObject.SetActive(false);
    }

    private void RenderTextView(Text text, string message)
    {
        try
        {
            TextView.Render(text, message);
        }
        catch (NullTextLabelException e)
        {
        }
    }

    private void RenderImageView(Image image, Sprite sprite, bool disable)
    {
        try
        {
            ImageView.Render(image, sprite, defaultSprite, disable);
        }
        catch (NullImageViewException e)
        {
        }
    }
    private string returnGoldString(long? winningGold)
    {
        // Example: 1 gives "1 Gold" and 3 gives "3 Golds".
        return (winningGold > 1) ? winningGold + " Golds" : winningGold + " Gold";
    }
}
