/*
 * Keeps the open windows, in the order they were shown, under the window context's view. Show
 * plays a window's show animation after the delay; Hide plays its hide animation and then destroys
 * it, or only switches it off.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CalsaLio.Utils;
using JetBrains.Annotations;
using strange.extensions.context.api;
using UnityEngine;

namespace CalsaLio.Windows
{
    [UsedImplicitly]
    public class WindowModel : IWindowModel
    {
        /// <summary>
        /// Set by injection to the context's root object; Init must run after injection and before
        /// WindowFactory reads WindowsParent, or that parent is null.
        /// </summary>
        [Inject(ContextKeys.CONTEXT_VIEW)] public GameObject contextView { get; set; }

        /// <summary>
        /// The open windows, last one on top; entries destroyed from outside stay until GetTop
        /// prunes them.
        /// </summary>
        private readonly List<Window> windows = new List<Window>();

        public Transform WindowsParent { get; private set; }

        public void Init()
        {
            WindowsParent = contextView.transform;
        }

        public Window GetTop()
        {
            // Drops entries whose Unity object has been destroyed, which compare equal to null, so
            // a destroyed window is never returned as the top.
            windows.RemoveAll(w => w == null);
            return windows.LastOrDefault();
        }

        public void Show(Window window, float delay = 0)
        {
            // Removing first moves an already open window to the top instead of listing it twice;
            // SetAsLastSibling keeps the drawing order in step with the list.
            windows.Remove(window);
            windows.Add(window);
            window.gameObject.SetActive(true);
            window.transform.SetAsLastSibling();
            // The show animation runs later on a coroutine; ShowCor checks for null because the
            // window may be destroyed during the delay.
            CoroutineManager.StartCoroutine(ShowCor(window, delay));
        }

        public void HideTopWindow()
        {
            Window top = GetTop();
            if (top != null)
            {
                Hide(top);
            }
        }

        public void Hide(Window window, bool destroy = true)
        {
            // A window that is null, already hidden or never shown is ignored, so hiding twice
            // neither replays the animation nor destroys twice.
            if (window == null || !windows.Remove(window))
            {
                return;
            }
            // The returned seconds delay the destroy or deactivation so the animation can finish;
            // 0.3 means the object goes 0.3 s later.
            float duration = window.AnimateHide();
            if (destroy)
            {
                Object.Destroy(window.gameObject, duration);
            }
            else
            {
                CoroutineManager.StartCoroutine(DeactivateCor(window, duration));
            }
        }

        public void Hide<T>()
        {
            // Copied with ToList because Hide removes from windows, and changing a list while
            // enumerating it throws InvalidOperationException.
            foreach (Window window in windows.Where(w => w is T).ToList())
            {
                Hide(window);
            }
        }

        public void Hide()
        {
            // Copied for the same reason; each window is hidden with the default destroy, so all
            // of them are destroyed.
            foreach (Window window in windows.ToList())
            {
                Hide(window);
            }
        }

        private static IEnumerator ShowCor(Window window, float delay)
        {
            if (delay > 0)
            {
                yield return new WaitForSeconds(delay);
            }
            if (window != null)
            {
                window.AnimateShow();
            }
        }

        private static IEnumerator DeactivateCor(Window window, float delay)
        {
            yield return new WaitForSeconds(delay);
            if (window != null)
            {
                window.gameObject.SetActive(false);
            }
        }
    }
}
