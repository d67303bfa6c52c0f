/*
 * Base consent window that shows or hides a child object and scrolls its content back to the top
 * each time it is enabled. The Escape key, which is the Android back button, counts as a back
 * press. By default a back press hides the window and raises OnHide.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using CalsaLio.Utils.Extensions;
using JetBrains.Annotations;

namespace CalsaLio.GDPR
{
    public class GDPRWindow : MonoBehaviour
    {
        [SerializeField] private GameObject window;
        [SerializeField] private ScrollRect scrollRect;
        
        public event UnityAction OnHide;

        
        private void OnEnable()
        {
            if (scrollRect != null)
            {
                // In Unity's normalized scroll position, 1 means the top of the content.
                scrollRect.verticalNormalizedPosition = 1f;
            }
        }

        
        private void Update()
        {
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                OnBackButtonPress();
            }
        }


        protected virtual void OnBackButtonPress()
        {
            Hide();
        }
        
        
        [UsedImplicitly]
        public void Hide()
        {
            window.SetActive(false);
            OnHide.Dispatch();
        }


        public void Show()
        {
            window.SetActive(true);
        }
    }
}
