/*
 * Receives emoji broadcasts from TableView, keeps those for this seat and shows them one at a time
 * with an entry animation for 4 s. The sprite comes from the emojis list in MainUpdates' main
 * model. A downloaded sprite is shown at once; otherwise SpriteDownloader loads it from a cache
 * path or its URL. The load callback drops results whose id no longer matches the current
 * emojiModel, so a slow load cannot overwrite a newer emoji. A loaded sprite is written back into
 * the shared model so later displays skip the download.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public class ChairEmojiView : MonoBehaviour
{
    public ChairIndexController chairIndexController;

    public Image emojiImage;
    public GameObject shadow;
    public Animator animator;

    /// <summary>
    /// Holds the emoji most recently matched by id; the load callbacks read it to check and retry.
    /// </summary>
    EmojiModel emojiModel;

    Queue<ServerEmojiMessage> emojiQueue = new Queue<ServerEmojiMessage>();

    bool canShowEmoji = true;

    void OnEnable()
    {
        TableView.onEmojiMessageRecieved += onEmojiMessageReceived;
    }

    void OnDisable()
    {
        TableView.onEmojiMessageRecieved -= onEmojiMessageReceived;
    }

    public void onEmojiMessageReceived(ServerEmojiMessage emojiMessage)
    {
        int? reorderedChairIndex = ChairReorder.reorderChairIndex(emojiMessage.myChairIndex, emojiMessage.fromChairIndex, emojiMessage.totalChairs);

        if (reorderedChairIndex == chairIndexController.chairIndex && reorderedChairIndex != null && emojiMessage != null)
        {
            emojiQueue.Enqueue(emojiMessage);
        }
    }

    void Update()
    {
        if (emojiQueue != null && emojiQueue.Count > 0 && canShowEmoji)
        {
            string emojiID = emojiQueue.Dequeue().emojiID;

            onShowEmojiReceived(emojiID);

            // The gate stays closed until ResetEmojiView runs 4 s later, so queued emojis wait
            // their turn.
            canShowEmoji = false;
        }
    }

    void onShowEmojiReceived(string emojiID)
    {
        // Hidden until a sprite is assigned, so the previous emoji isn't shown while a new one
        // loads.
        emojiImage.enabled = false;

        getEmojiSpriteFromMainModel(emojiID);

        emojiImage.gameObject.SetActive(true);
        shadow.SetActive(true);

        animator.Play("EmojiEntryAnim");

        Invoke("ResetEmojiView", 4f);
    }

    void getEmojiSpriteFromMainModel(string emojiID)
    {
        EmojisModel emojisModel = MainUpdates.instance.mainModel.emojisModel;

        // The loop does not stop at the first match, so if ids repeat, the last matching entry
        // becomes emojiModel.
        foreach (EmojiModel emoji in emojisModel.emojis)
        {
            if (emoji.emojiId == emojiID)
            {
                emojiModel = emoji;

                if ((UnityEngine.Object)emoji.emojiSprite != null && emoji.isDownloaded)
                {
                    emojiImage.enabled = true;

                    RendeImageView(emojiImage, emoji.emojiSprite);
                }
                else
                {
                    string _localPath = Application.persistentDataPath;

                    // For an id "smile" the path is persistentDataPath followed by
                    // "/emojiItemImage_smile.png".
                    _localPath = _localPath + "/emojiItemImage_" + emoji.emojiId + ".png";

                    try
                    {
                        StartCoroutine(SpriteDownloader.instance.LoadSpriteFromCacheOrDownloadFromURL(emoji.emojiURL, _localPath, s => onLoadCompleteFor(emojiID, s)));
                    }
                    catch (Exception e)
                    {
                        Debug.Log(e.ToString());
                    }
                }
            }
        }
    }

    void onLoadComplete(Sprite sprite)
    {
        // A null sprite starts the same load again, and its callback passes through the same id
        // check.
        if ((UnityEngine.Object)sprite == null)
        {
            string _localPath = Application.persistentDataPath;

            _localPath = _localPath + "/emojiItemImage_" + emojiModel.emojiId + ".png";
            // The id is captured now so the retry's callback compares against the emoji current at
            // retry time.
            string retryID = emojiModel.emojiId;
            try
            {
                StartCoroutine(SpriteDownloader.instance.LoadSpriteFromCacheOrDownloadFromURL(emojiModel.emojiURL, _localPath, s => onLoadCompleteFor(retryID, s)));
            }
            catch (Exception e)
            {
                Debug.Log(e.ToString());
            }
        }
        else
        {
            emojiImage.enabled = true;

            RendeImageView(emojiImage, sprite);

            setCurrentEmojiInMainModel(sprite);
        }
    }

    void onLoadCompleteFor(string emojiID, Sprite sprite)
    {
        if (emojiModel.emojiId == emojiID)
        {
            onLoadComplete(sprite);
        }
    }

    void setCurrentEmojiInMainModel(Sprite sprite)
    {
        List<EmojiModel> emojiModels = MainUpdates.instance.mainModel.emojisModel.emojis;

        for (int i = 0; i < emojiModels.Count; i++)
        {
            // Every entry with this id is updated and flagged as downloaded, so later lookups use
            // the sprite directly.
            if (emojiModels[i].emojiId == emojiModel.emojiId)
            {
                emojiModels[i].emojiSprite = sprite;
                emojiModels[i].isDownloaded = true;
            }
        }
    }

    void ResetEmojiView()
    {
        canShowEmoji = true;

        emojiImage.gameObject.SetActive(false);

        shadow.SetActive(false);
        
        // Reopens the gate and hides the image and shadow so the next queued emoji can play.
        animator.StopPlayback();
    }

    void RendeImageView(Image image, Sprite sprite)
    {
        try
        {
            ImageView.Render(image, sprite);
        }
        catch (NullImageViewException ex)
        {

        }
    }
}
