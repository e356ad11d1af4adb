/*
 * Two navigation choices; Auto comes first, so it is the zero default.
 */
namespace UnityEngine.UI.Extensions
{
    public enum NavigationMode
    {
        Auto,
        Manual
    }
}
