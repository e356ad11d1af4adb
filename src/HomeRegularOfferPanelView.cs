/*
 * Fills the lobby's regular-offer card from an offer descriptor and its purchasable product. It
 * picks one of three sprites by offer type, writes the reward amounts and a price label, and hides
 * the card when either input is null. HomeRegularOfferView calls onEnableOfferView to show the
 * card and onDisable to hide it. Every label write goes through RenderTextView, so a
 * NullTextLabelException from one label does not stop the others from rendering.
 */
using UnityEngine;
using UnityEngine.UI;

// Responsibilities : Rendering all child component of regular offer panel
// How to get       : Receive Event to get all regular offers

public class HomeRegularOfferPanelView : MonoBehaviour
{
    public Image offerImage;
    public Sprite comboOfferImage;
    public Sprite chipsOfferImage;
    public Sprite goldOfferImage;

    public Text offerValues;
    public Text offerPrice;
    public Button offerButton;
    public GameObject offerView;

    public void onEnableOfferView(InAppOfferModel inAppOfferModel, IAPModel iapModel)
    {
        if (inAppOfferModel == null || iapModel == null)
        {
            offerView.SetActive(false);
            return;
        }
        offerView.SetActive(true);

        // Offer types other than the three regular ones leave the view active, showing whatever
        // sprite and labels it had before.
        switch (inAppOfferModel.inGameOfferType)
        {
            case InAppOfferType.REGULAR_CHIPS_OFFER:
                offerImage.sprite = chipsOfferImage;

                // Chips use NumberWithAlphabet and gold below uses NumberWithComma; a null or zero
                // amount sends null to TextView.Render instead of a number.
                if (iapModel.chips != null && iapModel.chips > 0)
                    RenderTextView(offerValues, NumberWithAlphabet.Format((long)iapModel.chips) + " Chips");
                else
                    RenderTextView(offerValues, null);

                setOfferValues(iapModel);
                break;
            case InAppOfferType.REGULAR_GOLD_OFFER:
                offerImage.sprite = goldOfferImage;

                if (iapModel.goldCoins != null && iapModel.goldCoins > 0)
                    RenderTextView(offerValues, NumberWithComma.Format((long)iapModel.goldCoins) + " Golds");
                else
                    RenderTextView(offerValues, null);

                setOfferValues(iapModel);
                break;
            case InAppOfferType.REGULAR_COMBO_OFFER:
                offerImage.sprite = comboOfferImage;

                // Both amounts must be positive; with a null amount the lifted comparison is
                // false, so the label gets null. Chips and gold go on separate lines of the same
                // label.
                if (iapModel.chips > 0 && iapModel.goldCoins > 0)
                    RenderTextView(offerValues,
                        NumberWithAlphabet.Format((long)iapModel.chips) + " Chips" +
                        "\n" + NumberWithComma.Format((long)iapModel.goldCoins) + " Golds");
                else
                    RenderTextView(offerValues, null);

                setOfferValues(iapModel);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Catches and ignores NullTextLabelException so one failing label does not abort the rest of
    /// the render.
    /// </summary>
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

    void setOfferValues(IAPModel iapModel)
    {
        // On Android and iOS the store's localized price and currency are preferred, falling back
        // to the catalog price; every other platform uses only price and currency.
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            if (iapModel.localizedPrice != null)
                RenderTextView(offerPrice, iapModel.localizedCurrency + " " + iapModel.localizedPrice.ToString());
            else if (iapModel.price != null)
                RenderTextView(offerPrice, iapModel.currency + " " + iapModel.price);
            else
                RenderTextView(offerPrice, null);
        }
        else
        {
            if (iapModel.price != null)
                RenderTextView(offerPrice, iapModel.currency + " " + iapModel.price.ToString());
            else
                RenderTextView(offerPrice, null);
        }
    }

    /// <summary>
    /// Invoked from HomeRegularOfferView.disableOfferView; it hides only offerView, not this
    /// component's own GameObject.
    /// </summary>
    public void onDisable()
    {
        offerView.SetActive(false);
    }
}
