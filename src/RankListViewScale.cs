/*
 * Scales the rect each frame by its horizontal viewport position. The value is clamped to 0–1.3,
 * and values above 0.5 are folded to 1−x, then 0.7 is added. So x=0.5 gives 1.2, x=0 or 1 gives
 * 0.7, and x=1.3 gives 0.4.
 */
using UnityEngine;
using UnityEngine.UI;

public class RankListViewScale : MonoBehaviour
{
    public RectTransform rectTransform;
    private Camera cam;

    void Start()
    {
        cam = Camera.main;
    }

    void Update()
    {
        var pos = cam.WorldToViewportPoint(rectTransform.position);

        var dist = Mathf.Clamp(pos.x, 0, 1.3f);

        if (dist > .5f)
            dist = 1 - dist;

        var targetScale = dist + .7f;

        rectTransform.localScale = new Vector3(targetScale, targetScale, targetScale);
    }
}
