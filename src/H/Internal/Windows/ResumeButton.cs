/*
 * Resumes play from whichever window contains the button: a pause window resumes the game, a start
 * window begins gameplay, and each window is then hidden.
 */
using H.Common;
using UnityEngine;
using UnityEngine.UI;

namespace H.Internal.Windows
{
    public class ResumeButton : MonoBehaviour
    {
        [JetBrains.Annotations.UsedImplicitly]
        public void Resume()
        {
            // Turning off its raycast target stops this graphic from taking more clicks, so Resume
            // cannot run twice while the window hides.
            Graphic g = GetComponent<Graphic>();

            if (g != null)
            {
                g.raycastTarget = false;
            }

            WindowPause windowPause = GetComponentInParent<WindowPause>();

            if (windowPause != null)
            {
                windowPause.UnblockRaycast();
                HCommon.Game.ResumeGame();
                windowPause.Hide();
            }

            // Checked separately from the pause window, so both branches run if the button sits
            // under both windows.
            WindowStart windowStart = GetComponentInParent<WindowStart>();

            if (windowStart != null)
            {
                windowStart.UnblockRaycast();
                HCommon.Game.GameplayStart();
                windowStart.Hide();
            }
        }
    }
}
