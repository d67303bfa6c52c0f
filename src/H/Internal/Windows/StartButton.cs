/*
 * A ResumeButton that resumes on pointer press instead of waiting for a full click; Resume then
 * turns off further raycasts.
 */
using UnityEngine.EventSystems;

namespace H.Internal.Windows
{
    public class StartButton : ResumeButton, IPointerDownHandler
    {
        #region IPointerDownHandler

        public void OnPointerDown(PointerEventData eventData)
        {
            Resume();
        }

        #endregion IPointerDownHandler
    }
}
