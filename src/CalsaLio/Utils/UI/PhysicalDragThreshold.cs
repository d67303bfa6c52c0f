/*
 * Sets the drag threshold of the EventSystem on the same object from a physical distance in
 * centimetres.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace CalsaLio.Utils.UI
{
    [RequireComponent(typeof(EventSystem))]
    public class PhysicalDragThreshold : MonoBehaviour
    {
        private const float INCH_TO_CM = 2.54f;

        [SerializeField] private float dragThresholdCM = 0.5f;

        private void OnEnable()
        {
            SetDragThreshold();
        }

        private void SetDragThreshold()
        {
            EventSystem sys = GetComponent<EventSystem>();
            // The threshold is centimetres times dpi divided by 2.54, truncated. For example, 0.5
            // cm at 326 dpi gives 64 pixels, and if Screen.dpi reports 0 the threshold becomes 0.
            sys.pixelDragThreshold = (int) (dragThresholdCM * Screen.dpi / INCH_TO_CM);
        }
    }
}
