/*
 * Sizes the grid cells from the parent width on Start: a width of 1200 gives cells of 500 by about
 * 142.9, and spacing of about 71.4 by 50.
 */
using UnityEngine;
using UnityEngine.UI;

public class GridLayoutView : MonoBehaviour
{
    public RectTransform friendsListParentRect;
    GridLayoutGroup gridLayout;
    void Start()
    {
        gridLayout = gameObject.GetComponent<GridLayoutGroup>();
        float height = (float)(friendsListParentRect.rect.width/2.4);
        gridLayout.cellSize = new Vector2(height, height/3.5f);
        gridLayout.spacing = new Vector2(height/7, height/10);
    }
}
