/*
 * Keeps the UI drag threshold at a fixed physical distance by converting centimetres to pixels
 * from the screen DPI after each scene load. This object's own EventSystem and input module are
 * switched off when a scene starts loading. Once the scene has loaded, the first enabled
 * EventSystem found gets the threshold, and this object's own pair is switched back on and used
 * only if none is found.
 */
using System.Linq;
using H.Common;
using UnityEngine;
using UnityEngine.EventSystems;

namespace H.Framework.Windows.UIHelpers
{
    [RequireComponent(typeof(EventSystem), typeof(StandaloneInputModule))]
    public class PhysicalDragThreshold : MonoBehaviour
    {
        [SerializeField] private float dragThresholdCM = 0.5f;
        private const float inchToCm = 2.54f;

        private void Start()
        {
            CalsaLio.Scenes.OnLoadScene += ClearEventSystem;
            CalsaLio.Scenes.OnSceneLoaded += SetDragThreshold;
        }

        private void SetDragThreshold(string sceneName)
        {
            // Disables this object's pair first so the enabled filter below skips it and an
            // EventSystem from the scene is chosen.
            ClearEventSystem(sceneName);

            var eventSystem = FindObjectsOfType<EventSystem>().FirstOrDefault(q => q.enabled);
            if (eventSystem != null)
            {
                // Example: 0.5 cm at 326 dpi gives 0.5 × 326 / 2.54 ≈ 64.2, which is truncated to
                // 64 pixels. If Screen.dpi is 0, the threshold becomes 0.
                eventSystem.pixelDragThreshold = (int)(dragThresholdCM * Screen.dpi / inchToCm);
            }
            else
            {
                var component = GetComponent<EventSystem>();
                component.enabled = true;
                GetComponent<StandaloneInputModule>().enabled = true;

                component.pixelDragThreshold = (int)(dragThresholdCM * Screen.dpi / inchToCm);
            }
        }

        private void ClearEventSystem(string sceneName)
        {
            GetComponent<EventSystem>().enabled = false;
            GetComponent<StandaloneInputModule>().enabled = false;
        }


        private void OnDestroy()
        {
            // The handlers are removed only when the game is not quitting; while it is quitting
            // they are left subscribed.
            if (!GameController.IsQuitting)
            {
                CalsaLio.Scenes.OnLoadScene -= ClearEventSystem;
                CalsaLio.Scenes.OnSceneLoaded -= SetDragThreshold;
            }
        }
    }
}
