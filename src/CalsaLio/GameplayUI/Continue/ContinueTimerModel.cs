/*
 * Drives the continue countdown with a coroutine. StartTimer runs only while continue is enabled
 * and no run is active, and each frame it dispatches the progress before advancing it. When time
 * runs out, continue is disabled and completion is raised. StopTimer pauses without clearing
 * progress or IsOn, Continue and Skip both stop the timer and disable further continues, and Reset
 * re-enables continue with zero time passed. Init must run first to set the duration from config.
 */
using CalsaLio.Ads.Configs;
using CalsaLio.Config;
using CalsaLio.Strange;
using CalsaLio.Utils;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.GameplayUI.Continue
{
    [UsedImplicitly]
    public class ContinueTimerModel : IContinueTimerModel
    {
        [Inject] private IConfigService config;
        [Inject] public OnContinueStartSignal OnStart { get; private set; }
        [Inject] public OnContinueUpdateSignal OnUpdate { get; private set; }
        [Inject] public OnContinueCompleteSignal OnComplete { get; private set; }

        private Coroutine timerCoroutine;
        
        public bool IsOn { get; private set; }
        
        private bool isContinueEnabled;
        private ContinueProgress continueProgress;


        public void Init()
        {
            continueProgress = new ContinueProgress(config.GetConfig<ContinueAdConfig>().ButtonVisibleTime);
            Reset();
        }


        public bool StartTimer()
        {
            // A second start while running, or any start after Continue or Skip and before Reset,
            // returns false.
            if (timerCoroutine != null || !isContinueEnabled)
            {
                return false;
            }

            IsOn = true;
            timerCoroutine = CoroutineManager.StartCoroutine(TimerCor());
            OnStart.Dispatch();
            return true;
        }


        private System.Collections.IEnumerator TimerCor()
        {
            // Progress is dispatched before the yield, so the first update shows full time and the
            // one after the loop shows zero left.
            while (continueProgress.TimeLeft > 0f)
            {
                OnUpdate.Dispatch(continueProgress);
                yield return null;
                continueProgress.UpdateTimePassed();
            }
            OnUpdate.Dispatch(continueProgress);
            
            // Skip clears the handle and IsOn before completion is announced, so OnComplete
            // listeners see continue already disabled.
            Skip();
            OnComplete.Dispatch();
        }


        public void StopTimer()
        {
            if (timerCoroutine != null)
            {
                CoroutineManager.StopCoroutine(timerCoroutine);
                timerCoroutine = null;
            }
        }


        public void Continue()
        {
            StopTimer();
            DisableContinue();
        }


        public void Skip()
        {
            StopTimer();
            DisableContinue();
        }


        public void Reset()
        {
            StopTimer();
            continueProgress.Reset();
            isContinueEnabled = true;
            IsOn = false;
        }
        

        private void DisableContinue()
        {
            IsOn = false;
            isContinueEnabled = false;
        }
    }
}
