/*
 * A view whose Show and Hide do not animate by themselves but pass the window to the injected
 * window model. AnimateShow and AnimateHide do the visual work: each starts the animation, runs
 * the subclass hook, fires the public callback, and returns the value the animation gave. The
 * animation object is built lazily on the first animate call through the overridable GetAnimation,
 * which defaults to an empty animation, and ResetAnimation swaps it for a new one.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.Windows
{
    public class Window : View
    {
        public bool blockInput = true;
        public bool fadeScreen = true;
        public WindowFadeMode fadeMode;

        public int canvasOrder = 1000;

        public UnityAction OnWindowStart;
        public UnityAction OnMovingToBackground;
        public UnityAction OnMovingToForeground;
        public UnityAction OnWindowHide;

        /// <summary>
        /// Filled by injection, so calling Show or Hide before injection has run throws a
        /// NullReferenceException.
        /// </summary>
        [Inject] private IWindowModel windowModel;

        private IWindowAnimation animation;
        /// <summary>
        /// Makes sure GetAnimation runs only once, on the first AnimateShow or AnimateHide.
        /// </summary>
        private bool initialized;

        public CanvasGroup CanvasGroup => GetComponent<CanvasGroup>();

        public void Show(float delay = 0)
        {
            windowModel.Show(this, delay);
        }

        public void Hide()
        {
            windowModel.Hide(this);
        }

        public void CloseButtonClick()
        {
            OnCloseButtonClicked();
        }

        /// <summary>
        /// The order matters: the animation starts first, then OnShow, then OnWindowStart
        /// listeners, and the animation's return value is passed back unchanged.
        /// </summary>
        public float AnimateShow()
        {
            TryInitialize();
            var time = animation.Show();
            OnShow();
            OnWindowStart?.Invoke();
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
            return new EmptyWindowAnimation();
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

        /// <summary>
        /// This does not set initialized, so a call made before the first animate is replaced when
        /// TryInitialize runs GetAnimation again.
        /// </summary>
        protected void ResetAnimation()
        {
            animation = GetAnimation();
        }
    }
}
