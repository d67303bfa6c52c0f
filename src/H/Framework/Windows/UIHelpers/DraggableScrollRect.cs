/*
 * Reports whether a drag that began on this object is still going, using the event system's
 * begin-drag and end-drag callbacks.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace H.Framework.Windows.UIHelpers
{
    public class DraggableScrollRect : MonoBehaviour, IBeginDragHandler, IEndDragHandler
    {
        public bool IsDragged { get; private set; }

        public void OnBeginDrag(PointerEventData eventData)
        {
            IsDragged = true;
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            IsDragged = false;
        }
    }
}
