/*
 * Makes the last awakened instance's pot and dealer RectTransforms reachable through a static
 * field.
 */
using UnityEngine;

public class TableViewTransformsCache : MonoBehaviour
{
    public static TableViewTransformsCache instance;

    public RectTransform potRectTr;
    public RectTransform dealerGirlTipRectTr;
    public RectTransform dealerGirlCardDealRectTr;

    void Awake()
    {
        instance = this;
    }
}
