/*
 * Returns a copy of a color with r, g and b kept and alpha replaced. For example, red with 0.5
 * gives half-transparent red.
 */
using UnityEngine;

namespace H.Framework.Windows.Extensions
{
    public static class ColorExtensions
    {
        public static Color MixAlphaAndColor(this Color color, float alpha)
        {
            return new Color(color.r, color.g, color.b, alpha);
        }
    }
}
