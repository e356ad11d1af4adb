/*
 * Fills the lost-game panel with the player's rank, level, alias and profile picture, then binds
 * its buttons. The stay here button appears only while the tournament status is "running".
 * hasRendered, reported by isItActive, marks the panel as shown and is cleared by each button
 * handler.
 */
using UnityEngine;
using UnityEngine.UI;

public class UserGameLostPanelView : MonoBehaviour
{
    public Button exitToLobby;
    public Button playAgain;
    public Button stayHere;
    public Text userRank;
    public Text aliasName;
    public Text userLevel;
    public Image profilePicImage;
    public Sprite defaultSprite;
    /// <summary>
    /// Set at the start of a render even if the render then throws; DisablePanel alone does not
    /// clear it, so a panel hidden by TournamentOverView still reports active.
    /// </summary>
    private bool hasRendered = false;

    public bool isItActive()
    {
        return hasRendered;
    }

    public bool isStayHereActive()
    {
        return stayHere.gameObject.activeInHierarchy;
    }

    public void renderPanelView(PopUpModel popUpModel)
    {
        // Any failure, for example data that is not a UserGameLostModel, stops the fill silently
        // and leaves the panel partly updated with hasRendered true.
        try
        {
            hasRendered = true;
            UserGameLostModel userGameLostModel = (UserGameLostModel)popUpModel.data;

            gameObject.SetActive(true);

            if (userGameLostModel.chairRank.HasValue)
            {
                Debug.Log("Setting rank as " + userGameLostModel.chairRank.Value);
                RenderTextView(userRank, userGameLostModel.chairRank.Value.ToString());
            }
            else
            {
                // A missing rank or level passes null to TextView.Render instead of leaving the
                // text from an earlier render.
                RenderTextView(userRank, null);
            }

            if (userGameLostModel.userLevel.HasValue)
            {
                RenderTextView(userLevel, (userGameLostModel.userLevel).ToString());
            }
            else
            {
                RenderTextView(userLevel, null);
            }

            RenderTextView(aliasName, userGameLostModel.aliasName);

            downloadAndUpdateProfilePic(userGameLostModel.profilePicUrl);

            exitToLobby.onClick.RemoveAllListeners();
            exitToLobby.onClick.AddListener(() => { exitToLobbyClicked(); });

            playAgain.onClick.RemoveAllListeners();
            playAgain.onClick.AddListener(() => { playAgainClicked(); });

            // An exact, case-sensitive match; any other status hides stay here.
            if (userGameLostModel.tournamentStatus == "running")
            {
                stayHere.gameObject.SetActive(true);
                stayHere.onClick.RemoveAllListeners();
                stayHere.onClick.AddListener(() => { stayHereClicked(); });
            }
            else
            {
                stayHere.gameObject.SetActive(false);
            }
        }
        catch
        {

        }
    }

    void exitToLobbyClicked()
    {
        EffectsUpdates.BroadcastButtonClickSound();
        hasRendered = false;
        TournamentOverView.instance.isTournamentLostPanel = false;
        TableUpdates.instance.exitToLobby();
    }

    public void DisablePanel()
    {
        gameObject.SetActive(false);
    }

    void playAgainClicked()
    {
        EffectsUpdates.BroadcastButtonClickSound();
        hasRendered = false;
        TournamentOverView.instance.isTournamentLostPanel = false;
        DisablePanel();
        TableUpdates.instance.playAgainClicked();
    }

    /// <summary>
    /// Only hides the panel and clears the flags; the player stays at the table.
    /// </summary>
    void stayHereClicked()
    {
        EffectsUpdates.BroadcastButtonClickSound();
        hasRendered = false;
        TournamentOverView.instance.isTournamentLostPanel = false;
        DisablePanel();
    }

    /// <summary>
    /// A missing label raises NullTextLabelException, which is swallowed, so the other fields still
    /// render.
    /// </summary>
    void RenderTextView(Text text, string message)
    {
        try
        {
            TextView.Render(text, message);
        }
        catch (NullTextLabelException)
        {
        }
    }

    /// <summary>
    /// A null or empty URL goes straight to onDownloadComplete with a null sprite. Otherwise the
    /// coroutine runs on this component and stops if its GameObject is deactivated.
    /// </summary>
    void downloadAndUpdateProfilePic(string profilePictureURL)
    {
        if (string.IsNullOrEmpty(profilePictureURL))
        {
            onDownloadComplete(null);
        }
        else
        {
            StartCoroutine(SpriteDownloader.instance.LoadSpriteFromURL(profilePictureURL, (Sprite sprite) => {
                onDownloadComplete(sprite);
            }));
        }
    }

    void onDownloadComplete(Sprite sprite)
    {
        RenderImageView(profilePicImage, sprite, false);
    }

    /// <summary>
    /// defaultSprite is passed as the fallback for a null sprite.
    /// </summary>
    void RenderImageView(Image image, Sprite sprite, bool disable)
    {
        try
        {
            ImageView.Render(image, sprite, defaultSprite, disable);
        }
        catch (NullImageViewException)
        {
        }
    }
}
