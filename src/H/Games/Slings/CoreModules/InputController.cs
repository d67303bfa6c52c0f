/*
 * Turns left-button or pointer input into swipe calls on the swipe controller. It reads the
 * pointer each frame and converts it from screen to world space. Input is ignored until Unlock is
 * called and while the game is paused, which it learns through a pause listener on the same
 * object.
 */
using H.Games.Slings.Utilities;
using UnityEngine;

namespace H.Games.Slings.CoreModules
{
    public class InputController : MonoBehaviour
    {
        /// <summary>
        /// Starts blocked, so no swipe reaches the swipe controller before Unlock.
        /// </summary>
        private bool isBlocked = true;
        private bool isPaused;

        private void Awake()
        {
            Input.multiTouchEnabled = true;
            PauseListener pauseListener = gameObject.GetOrAddComponent<PauseListener>();
            pauseListener.AddPauseAction(OnGamePaused);
        }

        private void OnGamePaused(bool isPaused)
        {
            this.isPaused = isPaused;
        }

        private void Update()
        {
            if (isBlocked || isPaused)
                return;

            // The branches are exclusive. The press frame goes only to StartDrag, held frames go
            // to UpdateDrag, and the release frame, where GetMouseButton is already false, goes to
            // EndDrag.
            if (Input.GetMouseButtonDown(0))
            {
                Core.SwipeController.StartDrag(CalculateMousePos());
            }
            else if (Input.GetMouseButton(0))
            {
                Core.SwipeController.UpdateDrag(CalculateMousePos());
            }
            else if (Input.GetMouseButtonUp(0))
            {
                Core.SwipeController.EndDrag(CalculateMousePos());
            }
        }

        private static Vector3 CalculateMousePos()
        {
            Vector3 mousePos = GetInputPosition();
            // Uses the camera's distance as depth, so the point is projected onto the z = 0 plane.
            // For a camera at z = -10 looking along +z, screen points land at world z = 0.
            mousePos.z = Mathf.Abs(Camera.main.transform.position.z);
            return Camera.main.ScreenToWorldPoint(mousePos);
        }

        private static Vector3 GetInputPosition()
        {
            return Input.mousePosition;
        }

        public void Unlock()
        {
            isBlocked = false;
        }

        public void Lock()
        {
            isBlocked = true;
        }
    }
}
