/*
 * Sets this object's canvas sorting order to the nearest parent canvas's order plus a serialized
 * offset. This happens on Start when sortOnStart is set, or whenever OverrideSorting is called.
 */
using UnityEngine;

namespace H.Framework.Windows.UIHelpers
{
    [RequireComponent(typeof(Canvas))]
    public class CanvasSortingOverrider : MonoBehaviour
    {
        [SerializeField] private bool sortOnStart;
        [SerializeField] private int sortDifference;

        private void Start()
        {
            if (sortOnStart)
            {
                // The search starts from transform.parent because GetComponentInParent checks the
                // object itself first, which would find this object's own required Canvas.
                var parentCanvas = transform.parent.GetComponentInParent<Canvas>();
                OverrideSorting(parentCanvas);
            }
        }

        public void OverrideSorting(Canvas parentCanvas)
        {
            var canvas = GetComponent<Canvas>();
            canvas.sortingOrder = parentCanvas.sortingOrder + sortDifference;
        }
    }
}
