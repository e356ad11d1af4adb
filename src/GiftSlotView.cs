/*
 * Only exposes the Image used for a gift slot's item.
 */
using UnityEngine;
using UnityEngine.UI;

public class GiftSlotView : MonoBehaviour {

    [SerializeField] public Image giftItemImage;

}
