/*
 * Shows one gift entry in a gift list: its icon, its chip cost, a spinning loader and selected or
 * deselected background art driven by a toggle. If the model already holds a downloaded sprite,
 * that sprite is used. Otherwise the icon is loaded from a per-gift cache file or its URL. The
 * loaded sprite is then written back into the shared gifts list in the main model, so later
 * renders reuse it. Turning the toggle on makes this view the panel's selectedGiftItem.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.EventSystems;


using System;
public class GiftItemView : MonoBehaviour {

    [HideInInspector]
    public GiftModel gift;

    public Toggle itemToggle;
    public Image giftItemBG;
    public Sprite deselectedBGSprite;
    public Sprite selectedBGSprite;
    public Image giftValueBG;
    public Sprite deselectedValueBGSprite;
    public Sprite selectedValueBGSprite;
    public Image giftIcon;
    public Text giftAmountText;
    public Transform loadingImageTr;
    public GameObject giftLoaderObj;

    [HideInInspector]
    public GiftsPanelView giftsPanelView;

    private ToggleGroup togglegroup;
    private bool isGiftAvailable;

    public void renderGiftItemView(GiftModel gift, GiftsPanelView giftsPanelView)
    {
        this.gift = gift;
        giftIcon.enabled = false;
        this.giftsPanelView = giftsPanelView;

        // Both the sprite and the downloaded flag must be set; either one alone falls through to a
        // new load.
        if (gift.giftSprite != null && gift.isDownloaded)
        {
            giftIcon.enabled = true;
            RendeImageView(giftIcon, gift.giftSprite);
    
        }
        else
        {
            string cachedImagePath = Application.persistentDataPath;

            // The cache file name depends only on giftID, so gifts with the same ID share one
            // cached image.
            cachedImagePath += "/giftItemImage_" + gift.giftID + ".png";
            try
            {
                StartCoroutine(SpriteDownloader.instance.LoadSpriteFromCacheOrDownloadFromURL(gift.giftURL, cachedImagePath, onLoadComplete));
            }
            catch (Exception e)
            {
                Debug.Log(e.ToString());
            }
           
        }

        // A missing chips_to_deduct value is passed to the text renderer as null.
        if (gift.chipsToDeduct.HasValue)
        {
            RenderTextView(giftAmountText, gift.chipsToDeduct.Value.ToString());
        }
        else
        {
            RenderTextView(giftAmountText, null);
        }

        // The loader stays visible until Update finds that the icon is enabled or has a sprite.
        giftLoaderObj.SetActive(true);
        isGiftAvailable = false;

        AddItemListener();
        // Set after the listener is attached, so that a change from on to off runs
        // SelectedGiftItem and restores the deselected backgrounds.
        itemToggle.isOn = false;
    }

    void onLoadComplete(Sprite sprite)
    {
        // When no sprite comes back, the same load starts again with this method as its callback.
        if (sprite == null){
            
            string cachedImagePath = Application.persistentDataPath;

            cachedImagePath += "/giftItemImage_" + gift.giftID + ".png";
            try
            {
                StartCoroutine(SpriteDownloader.instance.LoadSpriteFromCacheOrDownloadFromURL(gift.giftURL, cachedImagePath, onLoadComplete));
            }
            catch (Exception e)
            {
                Debug.Log(e.ToString());
            }
        }
        else{
            giftIcon.enabled = true;
            RendeImageView(giftIcon, sprite);
            setCurrentGiftInMainModel(sprite);
        }
    }


    void AddItemListener()
    {
        // Existing listeners are cleared because renderGiftItemView can run again on the same
        // view, and each run would otherwise add another handler.
        itemToggle.onValueChanged.RemoveAllListeners();
        itemToggle.onValueChanged.AddListener((bool value) => {
            SelectedGiftItem();
        });
    }

    void Update(){

        // Once the icon is ready, isGiftAvailable stops this check from running on later frames.
        if (!isGiftAvailable){
            if (!giftIcon.enabled && giftIcon.sprite == null){
                // Turns the loader 5 degrees clockwise on each frame while the icon has neither
                // been enabled nor been given a sprite.
                loadingImageTr.Rotate(-Vector3.forward * 5);
            }else{
                giftLoaderObj.SetActive(false);
                isGiftAvailable = true;
            }
        }



    }
    void SelectedGiftItem()
    {
        if (itemToggle.isOn)
        {
            // Switching the toggle off does not clear selectedGiftItem; only the highlight
            // changes.
            giftsPanelView.selectedGiftItem = this;
        }

        onShowHiglightImages(itemToggle.isOn);
    }



    /// <summary>
    /// A NullTextLabelException from the renderer is swallowed, so a missing label leaves the view
    /// unchanged.
    /// </summary>
    void RenderTextView(Text textLabel, string text)
    {
        try
        {
            TextView.Render(textLabel, text);
        }
        catch (NullTextLabelException)
        {

        }
    }

    void RendeImageView(Image image, Sprite sprite)
    {
        try
        {
            ImageView.Render(image, sprite);
        }
        catch (NullImageViewException)
        {

        }
    }

    void onShowHiglightImages(bool isEnabled)
    {
        if (isEnabled)
        {
            RendeImageView(giftItemBG, selectedBGSprite);
            RendeImageView(giftValueBG, selectedValueBGSprite);
        }
        else
        {
            RendeImageView(giftItemBG, deselectedBGSprite);
            RendeImageView(giftValueBG, deselectedValueBGSprite);
        }
    }

    /// <summary>
    /// Updates every entry in the main model whose giftID matches, not only the first, and marks it
    /// as downloaded.
    /// </summary>
    void setCurrentGiftInMainModel(Sprite sprite){
        System.Collections.Generic.List<GiftModel> giftsList = MainUpdates.instance.mainModel.giftsModel.gifts;
        for (int i = 0; i < giftsList.Count; i++){
            if (giftsList[i].giftID == gift.giftID)
            {
                giftsList[i].giftSprite = sprite;
                giftsList[i].isDownloaded = true;
            }
        }
    }
}
