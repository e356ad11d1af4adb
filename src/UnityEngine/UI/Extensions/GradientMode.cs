/*
 * Two gradient modes; Global comes first, so it is the zero default.
 */
namespace UnityEngine.UI.Extensions {
    public enum GradientMode
    {
        Global,
        Local
    }
}
