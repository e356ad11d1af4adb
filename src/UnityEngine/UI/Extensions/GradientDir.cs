/*
 * Four gradient directions: vertical, horizontal and two diagonal orientations.
 */
namespace UnityEngine.UI.Extensions {
    public enum GradientDir {
        Vertical,
        Horizontal,
        DiagonalLeftToRight,
        DiagonalRightToLeft
    }
}
