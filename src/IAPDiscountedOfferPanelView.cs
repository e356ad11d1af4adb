/*
 * Fills and shows the discounted-offer pop-up for one IAPModel: chips and gold amounts, current
 * price, a reconstructed pre-discount price and the discount percentage. It then wires the buy and
 * close buttons. onEnablePanel is the entry point and rebinds both buttons on each call, so buy
 * purchases the product shown most recently. disablePanel hides the whole GameObject; the close
 * button and IAPDiscountedOfferView's purchase-result handler both call it.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

/// <summary>
/// REponsibilities of this class is to Render all child component of discounted Panel
/// </summary>
public class IAPDiscountedOfferPanelView : MonoBehaviour
{
    public Button buyButton;
    public Text currentPriceText;
    public Text oldPriceText;
    public Text chipsText;
    public Text goldText;
    public Text percentDiscountText;

    public Button closeButton;


    public void onEnablePanel(IAPModel product)
    {
        // A null product returns before activation, so the panel keeps its previous state.
        if (product == null)
            return;

        gameObject.SetActive(true);

        if (product.chips != null)
        {
            // Zero or negative amounts are treated like a missing amount and clear the label.
            if ((long)product.chips > 0)
                RenderTextView(chipsText, NumberWithComma.Format((long)product.chips));
            else
                RenderTextView(chipsText, null);
        }
        else
            RenderTextView(chipsText, null);

        if (product.goldCoins != null)
        {
            if ((long)product.goldCoins > 0)
                RenderTextView(goldText, ((long)product.goldCoins).ToString());
            else
                RenderTextView(goldText, null);
        }
        else
            RenderTextView(goldText, null);

        // Mobile prefers the localized price, and its fallback is labelled "USD"; other platforms
        // use product.currency.
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            if (product.localizedPrice != null)
            {
                RenderTextView(currentPriceText, product.localizedCurrency + " " + product.localizedPrice.ToString());
                // The old price is rebuilt from the localized price with regularPrice, using the
                // same discount.
                RenderTextView(oldPriceText, product.localizedCurrency + " " + regularPrice((float)product.localizedPrice, product.appliedDiscountPerc).ToString());
            }
            else if (product.price != null)
            {
                RenderTextView(currentPriceText, "USD " + product.price.ToString());
                RenderTextView(oldPriceText, "USD " + regularPrice((float)product.price, product.appliedDiscountPerc).ToString());
            }
            else
            {
                RenderTextView(currentPriceText, null);
                RenderTextView(oldPriceText, null);
            }
        }
        else
        {
            if (product.price != null)
            {
                RenderTextView(currentPriceText, product.currency + " " + product.price.ToString());
                RenderTextView(oldPriceText, product.currency + " " + regularPrice((float)product.price, product.appliedDiscountPerc));
            }
            else
            {
                RenderTextView(currentPriceText, null);
                RenderTextView(oldPriceText, null);
            }
        }

        if (product.appliedDiscountPerc != null)
        {
            // A discount of 40 renders as "40" then "%" and "OFF" on a second line.
            RenderTextView(percentDiscountText, ((float)product.appliedDiscountPerc).ToString() + "%" + "\nOFF");
        }
        else
            RenderTextView(percentDiscountText, null);

        // The closure captures this product, so a click buys what the panel currently shows.
        AddListner(product);

        onSetCloseButtonListener();
    }

    public void AddListner(IAPModel product)
    {
        // Removing the earlier listeners keeps a click from buying a previously shown product as
        // well.
        buyButton.onClick.RemoveAllListeners();
        buyButton.onClick.AddListener(() =>
        {
            PurchaseItem(product);
        });
    }

    public void PurchaseItem(IAPModel product)
    {
        EffectsUpdates.BroadcastButtonClickSound();

        // The analytics event is sent before the purchase call starts.
        DeltaDNAMAEvents.BroadcastDiscountIAPClickedEvent(product);

        UnityIAPManager.instance.BuyProduct(product);
    }

    public void disablePanel()
    {
        gameObject.SetActive(false);
    }

    private void onSetCloseButtonListener()
    {
        closeButton.onClick.RemoveAllListeners();
        closeButton.onClick.AddListener(onCloseClicked);
    }

    private void onCloseClicked()
    {
        disablePanel();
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

    /// <summary>
    /// Reverses current = regular × (1 − d/100) and rounds up: 4.99 at 50 gives 4.99 / 0.5 = 9.98,
    /// shown as 10. A null discount returns the current price without rounding. A discount of 100
    /// makes the divisor zero, and float division then yields infinity.
    /// </summary>
    float regularPrice(float currentPrice, float? discount)
    {
        if (discount == null)
            return currentPrice;
        else
        {
            return Mathf.Ceil(currentPrice / (1 - ((float)discount / 100)));
        }
    }
}
