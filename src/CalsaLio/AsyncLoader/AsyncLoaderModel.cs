/*
 * Keeps a loading overlay window up while requests are outstanding. TryShow counts a request,
 * opens the window on the first one or whenever a full fade is asked for, and restarts a 3-second
 * timer; TryHide uncounts one and closes the window at zero. The timer's Hide clears the count, so
 * unmatched TryShow calls cannot hold the overlay open more than 3 seconds after the last TryShow.
 */
using System.Collections;
using CalsaLio.Utils;
using CalsaLio.Windows;
using CalsaLio.Windows.Factory;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.AsyncLoader
{
    [UsedImplicitly]
    public class AsyncLoaderModel : IAsyncLoaderModel
    {
        private const float ASYNC_LOADER_DURATION = 3f;

        private readonly WindowFactory windowFactory;
        private readonly IWindowModel windowModel;

        private Coroutine hideCor;

        private int count;

        #region CONSTRUCTOR

        public AsyncLoaderModel(WindowFactory windowFactory, IWindowModel windowModel)
        {
            this.windowFactory = windowFactory;
            this.windowModel = windowModel;
        }

        #endregion
        
        #region IAsyncLoader INTERFACE

        private int Count
        {
            get => count;
            // The clamp keeps the count at 0 on an extra TryHide, which then calls Hide again.
            set => count = Mathf.Clamp(value, 0, int.MaxValue);
        }
        
        public void TryShow(bool fullFade = false)
        {
            Count++;
            // Two TryShow calls give count 2 but open the window once; a fullFade request reopens
            // it at any count.
            if (Count == 1 || fullFade)
                Show(fullFade);

            StartHideCor();
        }

        public void TryHide()
        {
            Count--;
            if (Count == 0)
                Hide();
        }

        #endregion
        
        #region WORK METHODS

        private IEnumerator HideCor()
        {
            yield return new WaitForSeconds(ASYNC_LOADER_DURATION);
            Hide();
        }

        private void Show(bool fullFade)
        {
            // Any open loader window is hidden first, so the new one, built for the requested fade
            // mode, replaces it.
            windowModel.Hide<AsyncLoaderWindow>();
            var constructor = new AsyncLoaderWindowConstructor(fullFade);
            windowFactory.CreateWindow<AsyncLoaderWindow, AsyncLoaderWindowConstructor>(constructor).Show(0f);
        }

        private void Hide()
        {
            StopHideCor();
            Count = 0;
            windowModel.Hide<AsyncLoaderWindow>();
        }
        
        private void StartHideCor()
        {
            StopHideCor();
            hideCor = CoroutineManager.StartCoroutine(HideCor());
        }

        private void StopHideCor()
        {
            if (hideCor != null)
            {
                CoroutineManager.StopCoroutine(hideCor);
                hideCor = null;
            }
        }
        
        #endregion
    }
}
