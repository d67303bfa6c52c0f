/*
 * Checks how much of a RectTransform is on screen, or inside another RectTransform, by counting
 * how many of its four corners fall inside a bounds rect. "Fully visible" needs all four corners
 * and "visible" needs at least one. There are three variants: corners projected through a camera,
 * corners taken from position and scaled size on an overlay canvas, and the same corners tested
 * against another rect's area. Rect.Contains excludes the max x and y edges, so a corner lying
 * exactly on them does not count.
 */
using UnityEngine;

namespace H.Framework.Windows.Extensions
{
    public static class UIRendererExtensions
    {
        private static int CountCornersVisibleFrom(this RectTransform rectTransform, Camera camera)
        {
            // The bounds are the whole screen in pixels, starting at (0, 0).
            var screenBounds = new Rect(0f, 0f, Screen.width, Screen.height);
            var objectCorners = new Vector3[4];
            // Gets the four world-space corners, which are then projected to screen pixels by the
            // camera.
            rectTransform.GetWorldCorners(objectCorners);

            var visibleCorners = 0;
            for (var i = 0; i < objectCorners.Length; i++)
            {
                var tempScreenSpaceCorner =
                    camera.WorldToScreenPoint(objectCorners[i]); //Transform world space corner to screen space
                if (screenBounds.Contains(tempScreenSpaceCorner))
                    visibleCorners++;
            }

            return visibleCorners;
        }

        public static bool IsFullyVisibleFrom(this RectTransform rectTransform, Camera camera)
        {
            return CountCornersVisibleFrom(rectTransform, camera) == 4;
        }

        public static bool IsVisibleFrom(this RectTransform rectTransform, Camera camera)
        {
            return CountCornersVisibleFrom(rectTransform, camera) > 0;
        }

        private static int CountCornersVisibleOnOverlay(this RectTransform rectTransform)
        {
            Rect rectTransformRect =
                new Rect(0, 0, Screen.width, Screen.height);
            // The size on screen is the rect size times lossyScale. For example, a 200×100 rect at
            // lossyScale 0.5 spans 100×50.
            var lossyScale = Vector2.Scale(rectTransform.rect.size, rectTransform.lossyScale);

            // Treats the world position as screen pixels and flips y to Screen.height − y. The
            // corners tested below are (x, y), (x, y − h), (x + w, y) and (x + w, y − h). Example:
            // on a 1080×1920 screen, a position of (100, 1800) and a size of 200×100 give y = 120,
            // so the corners are (100,120), (100,20), (300,120) and (300,20), all inside, for a
            // count of 4.
            var rectTransformCornersRect = new Rect(
                rectTransform.position.x,
                (Screen.height - rectTransform.position.y), lossyScale.x, lossyScale.y);

            var visibleCorners = 0;

            if (rectTransformRect.Contains(new Vector2(rectTransformCornersRect.x, rectTransformCornersRect.y)))
            {
                visibleCorners++;
            }

            if (rectTransformRect.Contains(new Vector2(rectTransformCornersRect.x,
                rectTransformCornersRect.y - rectTransformCornersRect.height)))
            {
                visibleCorners++;
            }

            if (rectTransformRect.Contains(new Vector2(rectTransformCornersRect.x + rectTransformCornersRect.width,
                rectTransformCornersRect.y)))
            {
                visibleCorners++;
            }

            if (rectTransformRect.Contains(new Vector2(rectTransformCornersRect.x + rectTransformCornersRect.width,
                rectTransformCornersRect.y - rectTransformCornersRect.height)))
            {
                visibleCorners++;
            }

            return visibleCorners;
        }

        public static bool IsFullyVisibleOnOverlay(this RectTransform rectTransform)
        {
            return CountCornersVisibleOnOverlay(rectTransform) == 4;
        }

        public static bool IsVisibleOnOverlay(this RectTransform rectTransform)
        {
            return CountCornersVisibleOnOverlay(rectTransform) > 0;
        }

        private static int CountCornersVisibleOnOther(this RectTransform rectTransform,
            RectTransform otherRectTransform)
        {
            var otherLossyScale = Vector2.Scale(otherRectTransform.rect.size, otherRectTransform.lossyScale);

            // The other rect's y is lowered by its height, so its area spans from Screen.height −
            // y − h up to Screen.height − y. That is the same vertical range the tested rect's
            // corners cover.
            var otherRectTransformCornersRect = new Rect(
                otherRectTransform.position.x,
                Screen.height - otherRectTransform.position.y - otherLossyScale.y, otherLossyScale.x, otherLossyScale.y);


            var lossyScale = Vector2.Scale(rectTransform.rect.size, rectTransform.lossyScale);

            var rectTransformCornersRect = new Rect(
                rectTransform.position.x,
                Screen.height - rectTransform.position.y, lossyScale.x, lossyScale.y);

            var visibleCorners = 0;

            // Because the max edges are excluded, a rect identical to the other one counts only
            // its (x, y − h) corner, giving 1.
            if (otherRectTransformCornersRect.Contains(new Vector2(rectTransformCornersRect.x,
                rectTransformCornersRect.y)))
            {
                visibleCorners++;
            }

            if (otherRectTransformCornersRect.Contains(new Vector2(rectTransformCornersRect.x,
                rectTransformCornersRect.y - rectTransformCornersRect.height)))
            {
                visibleCorners++;
            }

            if (otherRectTransformCornersRect.Contains(new Vector2(rectTransformCornersRect.x + rectTransformCornersRect.width,
                rectTransformCornersRect.y)))
            {
                visibleCorners++;
            }

            if (otherRectTransformCornersRect.Contains(new Vector2(rectTransformCornersRect.x + rectTransformCornersRect.width,
                rectTransformCornersRect.y - rectTransformCornersRect.height)))
            {
                visibleCorners++;
            }

            return visibleCorners;
        }

        public static bool IsFullyVisibleOnOther(this RectTransform rectTransform, RectTransform otherRectTransform)
        {
            return CountCornersVisibleOnOther(rectTransform, otherRectTransform) == 4;
        }

        public static bool IsVisibleOnOther(this RectTransform rectTransform, RectTransform otherRectTransform)
        {
            return CountCornersVisibleOnOther(rectTransform, otherRectTransform) > 0;
        }
    }
}
