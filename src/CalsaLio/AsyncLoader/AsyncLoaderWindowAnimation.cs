/*
 * Fades the loader window's CanvasGroup in or out over 0.2 seconds with DOTween and returns that
 * duration so the caller knows when the fade ends.
 */
using DG.Tweening;
using CalsaLio.Windows;
using UnityEngine;

namespace CalsaLio.AsyncLoader
{
    public class AsyncLoaderWindowAnimation : IWindowAnimation
    {
        private const float FADE_DURATION = 0.2f;

        private readonly CanvasGroup canvasGroup;

        public AsyncLoaderWindowAnimation(CanvasGroup canvasGroup)
        {
            this.canvasGroup = canvasGroup;
        }

        #region IWindowAnimation

        public float Show()
        {
            // SetUpdate(true) runs the tween on unscaled time, so it still plays while timeScale
            // is 0.
            canvasGroup.DOFade(1f, FADE_DURATION).SetUpdate(true);
            return FADE_DURATION;
        }

        public float Hide()
        {
            canvasGroup.DOFade(0f, FADE_DURATION).SetUpdate(true);
            return FADE_DURATION;
        }

        #endregion
    }
}
