using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One cell of a slot-machine reel. Its type picks the symbol it shows, and its slot index on the
/// reel sets its height on the reel: slot n sits n cell heights above the bottom.
/// </summary>
public class Tile : MonoBehaviour
{
    public int idx;
    public Line lineScript;
    public float height = 1.4f;

    public Image tileImage;
    /// <summary>
    /// One symbol per tile type, indexed by type.
    /// </summary>
    public Sprite[] tileSprites;

    /// <summary>
    /// A rolling step lasts as long as the reel waits between steps; the last step settles with a
    /// bounce.
    /// </summary>
    internal const float rollStepDuration = 0.05f;
    private const float stopDuration = 0.4f;

    private int tileType;
    private Tweener moveTween;

    public int GetTileType()
    {
        return tileType;
    }

    public void SetTileType(int type)
    {
        tileType = type;
        tileImage.sprite = tileSprites[type];
    }

    /// <summary>
    /// Jumps to the slot at once, stopping any move under way.
    /// </summary>
    public void MoveTo(int slotIdx)
    {
        moveTween.Kill();
        transform.localPosition = getSlotPosition(slotIdx);
    }

    /// <summary>
    /// Slides to the slot: at an even speed while the reel rolls, easing out with a bounce on the
    /// reel's last step.
    /// </summary>
    public void TweenMoveTo(int slotIdx, bool isLinear)
    {
        moveTween.Kill();
        if (isLinear)
        {
            moveTween = transform.DOLocalMove(getSlotPosition(slotIdx), rollStepDuration).SetEase(Ease.Linear);
        }
        else
        {
            moveTween = transform.DOLocalMove(getSlotPosition(slotIdx), stopDuration).SetEase(Ease.OutBounce);
        }
    }

    private Vector3 getSlotPosition(int slotIdx)
    {
        return Vector3.up * slotIdx * height;
    }
}
