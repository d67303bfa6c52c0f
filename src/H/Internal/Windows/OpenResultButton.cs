/*
 * Hides the continue window through TryHideWindow, then opens the result window.
 */
using H.Framework;
using JetBrains.Annotations;
using UnityEngine;

namespace H.Internal.Windows
{
    public class OpenResultButton : MonoBehaviour
    {
        [UsedImplicitly]
        public void OpenResult() {
            CalsaLio.Windows.TryHideWindow<WindowContinue>();
            CalsaLio.Windows.OpenResult();
        }
    }
}
