using H.Framework.Utils;
using UnityEngine;
using UnityEngine.Events;

namespace H.Framework.Windows
{
    public class Window : CacheBehaviour
    {
        public bool blockInput = true;
        public bool fadeScreen = true;

        public int canvasOrder = 1000;

        [SerializeField] private WindowType windowType;
        public WindowType WindowType => windowType;

        public UnityAction OnWindowShow;
        public UnityAction OnMovingToBackground;
        public UnityAction OnMovingToForeground;
        public UnityAction OnWindowHide;

        private IWindowAnimation animation;
        private bool initialized;

        public void Show(bool isBackgroundWindow = false, float delay = -1f)
        {
            CalsaLio.Windows.ShowWindow(this, delay, isBackgroundWindow);
        }

        public void Hide()
        {
            CalsaLio.Windows.HideWindow(this);
        }

        public void CloseButtonClick()
        {
            OnCloseButtonClicked();
        }

        public float AnimateShow()
        {
            TryInitialize();
            var time = animation.Show();
            OnShow();
            OnWindowShow?.Invoke();
            return time;
        }

        public void MoveBackground()
        {
            OnMovingToBackground?.Invoke();
        }

        public void MoveForeground()
        {
            OnMovingToForeground?.Invoke();
        }

        public float AnimateHide()
        {
            TryInitialize();
            var time = animation.Hide();
            OnHide();
            OnWindowHide?.Invoke();
            return time;
        }

        protected virtual IWindowAnimation GetAnimation()
        {
            return new WindowNullAnimation();
        }

        protected virtual void OnShow()
        {
        }

        protected virtual void OnHide()
        {
        }

        protected virtual void OnCloseButtonClicked()
        {
        }

        private void TryInitialize()
        {
            if (!initialized)
            {
                animation = GetAnimation();
                initialized = true;
            }
        }

        protected void ResetAnimation()
        {
            animation = GetAnimation();
        }
    }
}
