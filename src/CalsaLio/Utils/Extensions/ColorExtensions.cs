/*
 * Returns a copy of the color with only alpha replaced; the input is left unchanged.
 */
using UnityEngine;

namespace CalsaLio.Utils.Extensions
{
    public static class ColorExtensions
    {
        public static Color FromAlpha(this Color color, float alpha)
        {
            return new Color(color.r, color.g, color.b, alpha);
        }
    }
}
