// Stand-in for the DOTween tweening library: the DOTween entry point (Sequence()) and the value interpolations the shortcuts share.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        /// <summary>A new empty sequence; it plays from the next frame, driving what is appended to it.</summary>
        public static Sequence Sequence()
        {
            return new Sequence();
        }
    }

    internal static class Lerp
    {
        internal static float Float(float a, float b, float t, bool snapping)
        {
            float v = a + (b - a) * t;
            return snapping ? (float)Math.Round(v) : v;
        }

        internal static Vector3 Vector3(Vector3 a, Vector3 b, float t, bool snapping)
        {
            return new Vector3(Float(a.x, b.x, t, snapping), Float(a.y, b.y, t, snapping), Float(a.z, b.z, t, snapping));
        }

        internal static Vector2 Vector2(Vector2 a, Vector2 b, float t, bool snapping)
        {
            return new Vector2(Float(a.x, b.x, t, snapping), Float(a.y, b.y, t, snapping));
        }

        internal static Color Color(Color a, Color b, float t)
        {
            return new Color(Float(a.r, b.r, t, false), Float(a.g, b.g, t, false), Float(a.b, b.b, t, false), Float(a.a, b.a, t, false));
        }
    }
}
