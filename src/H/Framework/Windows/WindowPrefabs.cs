/*
 * Builds a map from window type to prefab once, in Awake, and instantiates a new copy for each
 * request. If the windows data is not assigned, or a type has no prefab, the problem is logged and
 * null is returned instead of an exception being thrown.
 */
using System.Collections.Generic;
using UnityEngine;

namespace H.Framework.Windows
{
    public class WindowPrefabs : MonoBehaviour
    {
        [SerializeField] private WindowsListData windowsData;

        private Dictionary<WindowType, GameObject> sharedWindows = new Dictionary<WindowType, GameObject>();

        private void Awake()
        {
            BuildPrefabsDictionary();
        }

        private void BuildPrefabsDictionary()
        {
            if (windowsData == null)
            {
                Debug.LogError(
                    "No windows data assigned. Find \"WindowsListData.asset\" and assign it to make windows work");
                return;
            }

            foreach (var window in windowsData.GetWindows())
            {
                // Uses the indexer, so a later window with the same type overwrites an earlier
                // one.
                sharedWindows[window.WindowType] = window.gameObject;
            }
        }

        public Window OpenSharedWindow(WindowType type, bool isBackgroundWindow = false, float delay = -1f)
        {
            var window = GetSharedWindow(type);

            if (window == null)
            {
                return null;
            }

            // Passes isBackgroundWindow and delay to the new instance as given, including the
            // default of −1.
            window.Show(isBackgroundWindow, delay);
            return window;
        }

        public Window GetSharedWindow(WindowType type)
        {
            if (sharedWindows.ContainsKey(type))
            {
                // Each call creates a separate instance rather than reusing one, so repeated calls
                // stack copies. The result is null if the prefab has no Window component.
                return Instantiate(sharedWindows[type]).GetComponent<Window>();
            }

            Debug.LogError(string.Format("Cant find window of type: {0}", type));
            return null;
        }
    }
}
