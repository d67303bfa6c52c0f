/*
 * Logs back_opened on each game restart. Through PauseManager's OnPause event, it also logs
 * focus_lost when the app pauses and resume when it returns.
 */
using CalsaLio.Core.Signals;
using CalsaLio.Utils;
using JetBrains.Annotations;

namespace CalsaLio.Analytics.Models
{
    [UsedImplicitly]
    public class LaunchAnalyticsModel
    {
        [Inject] private IAnalyticsService analytics;
        [Inject] private AnalyticsEventFactory factory;
        [Inject] private GameRestartSignal gameRestart;

        public void Init()
        {
            gameRestart.AddListener(OnGameRestart);
            // Subscribes to a static event; each Init call adds another handler.
            PauseManager.OnPause += OnApplicationPause;
        }

        private void OnGameRestart()
        {
            analytics.LogEvent(factory.CreateEvent("back_opened").ST1("launch").Value(1));
        }

        /// <summary>
        /// true means pausing; false means resuming and logs a launch-tagged resume with value 1.
        /// </summary>
        private void OnApplicationPause(bool pauseStatus)
        {
            if (pauseStatus)
            {
                analytics.LogEvent(factory.CreateEvent("focus_lost").ST1("gameplay"));
            }
            else
            {
                analytics.LogEvent(factory.CreateEvent("resume").ST1("launch").Value(1));
            }
        }
    }
}
