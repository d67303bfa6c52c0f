/*
 * Measures a drag relative to where it started, for aiming.
 */
using UnityEngine;

namespace H.Games.Slings.Drag
{
    public class DragModule
    {
        private Vector3 startTouch;
        
        public void StartDrag(Vector3 touchPosition)
        {
            startTouch = touchPosition;
        }

        /// <summary>
        /// Returns start minus current, reversed like pulling back a sling. A start at (0, 0) and a
        /// touch at (-2, -3) give (2, 3). The z part is dropped through Vector2, so the result has
        /// z = 0.
        /// </summary>
        public Vector3 GetDragVector(Vector3 touchPosition)
        {
            return GetDrag(touchPosition);
        }

        private Vector2 GetDrag(Vector3 currentTouch)
        {
            return -GetDragBetween(startTouch, currentTouch);
        }

        private Vector2 GetDragBetween(Vector3 fromPos, Vector3 toPos)
        {
            return toPos - fromPos;
        }
    }
}
