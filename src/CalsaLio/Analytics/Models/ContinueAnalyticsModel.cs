/*
 * Listens for game start, continue timer completion and game continue signals, logging
 * continue_time_end and game_continued, and exposes CanLogContinue to the continue button
 * mediators.
 */
using CalsaLio.Core.Signals;
using CalsaLio.GameplayUI.Continue;
using JetBrains.Annotations;

namespace CalsaLio.Analytics.Models
{
    [UsedImplicitly]
    public class ContinueAnalyticsModel
    {
        [Inject] private IAnalyticsService analytics;
        [Inject] private AnalyticsEventFactory factory;
        [Inject] private GameStartSignal gameStart;
        [Inject] private OnContinueCompleteSignal continueComplete;
        [Inject] private GameContinueSignal gameContinue;
        /// <summary>
        /// Set on the first GameStartSignal and never reset, so CanLogContinue stays true for the
        /// model's lifetime.
        /// </summary>
        private bool gameStarted;

        /// <summary>
        /// Nothing is logged or tracked until Init subscribes the listeners.
        /// </summary>
        public void Init()
        {
            gameStart.AddListener(OnGameStart);
            continueComplete.AddListener(OnTimerComplete);
            gameContinue.AddListener(OnGameContinue);
        }

        private void OnGameStart()
        {
            gameStarted = true;
        }

        private void OnTimerComplete()
        {
            analytics.LogEvent(factory.CreateEvent("continue_time_end").ST1("gameplay").ST2("continue"));
        }

        private void OnGameContinue()
        {
            analytics.LogEvent(factory.CreateEvent("game_continued").ST1("gameplay"));
        }

        public bool CanLogContinue => gameStarted;
    }
}
