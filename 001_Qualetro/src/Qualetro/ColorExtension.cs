/*
 * Derives new colors without changing the input: Darken and Lighten shift r, g and b by rate with
 * no clamping and keep alpha, and WithA replaces only alpha.
 */
#region

using UnityEngine;

#endregion

namespace Qualetro
{
    public static class ColorExtension
    {
        public static Color Darken(this Color c, float rate = 0.2f)
        {
            return new Color(c.r - rate, c.g - rate, c.b - rate, c.a);
        }

        public static Color Lighten(this Color c, float rate = 0.2f)
        {
            return new Color(c.r + rate, c.g + rate, c.b + rate, c.a);
        }

        public static Color WithA(this Color c, float alpha)
        {
            return new Color(c.r, c.g, c.b, alpha);
        }
    }
}
