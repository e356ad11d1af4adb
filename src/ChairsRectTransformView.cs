/*
 * Gives other code one shared instance, set in Awake, for finding the rect transform of the seat
 * with a given index. getOtherChairGiftRectTrWrtChairIndex scans chairRectTrList for the
 * ChairIndexController with that index and returns that seat's ChairView.chairRectTr. It returns
 * null when no seat matches or when that rect is inactive in the hierarchy.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ChairsRectTransformView : MonoBehaviour {
    public static ChairsRectTransformView instance = null;
    public List<RectTransform> chairRectTrList;
    
    void Awake () {
        instance = this;
    }

    public RectTransform getOtherChairGiftRectTrWrtChairIndex (int chairIndex)   {
        for (int i = 0; i < chairRectTrList.Count; i++) {
            // Each list entry must carry ChairIndexController and ChairView for these lookups to
            // succeed.
            ChairIndexController temp = chairRectTrList[i].GetComponent<ChairIndexController>();
            if(chairIndex == temp.chairIndex)    {
                if(chairRectTrList[i].GetComponent<ChairView>().chairRectTr.gameObject.activeInHierarchy) {
                    return chairRectTrList[i].GetComponent<ChairView>().chairRectTr;
                } else {
                    return null;
                }
            }
        }
        return null;
    }
}
