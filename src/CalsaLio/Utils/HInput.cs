/*
 * Touch-only helpers that read the first touch and ignore the mouse. GetInputPosition returns zero
 * when nothing touches, the same as a bottom-left touch.
 */
using UnityEngine;

namespace CalsaLio.Utils
{
    public static class HInput
    {
        public static bool IsInputPressed()
        {
            return Input.touches.Length > 0;
        }

        public static bool IsInputDown()
        {
            return Input.touches.Length > 0 && Input.touches[0].phase == TouchPhase.Began;
        }

        public static Vector2 GetInputPosition()
        {
            return Input.touches.Length == 0 ? Vector2.zero : Input.touches[0].position;
        }
    }
}
