/*
 * Logs game_exit_displayed when the quit window mediator registers and game_exit_no when it is
 * removed, unless Unity has signalled that the application is quitting.
 */
using CalsaLio.Quit;
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.Analytics.Mediators
{
    public class QuitWindowAnalyticsMediator : HMediator<QuitWindow>
    {
        [Inject] private IAnalyticsService analytics;
        [Inject] private AnalyticsEventFactory factory;

        /// <summary>
        /// Set by OnApplicationQuit, so teardown during quitting is not logged as a declined exit.
        /// </summary>
        private bool isQuitting = false;
        
        public override void OnRegister()
        {
            analytics.LogEvent(factory.CreateEvent("game_exit_displayed").ST1("menu").ST2("exit"));
        }

        public override void OnRemove()
        {
            if (!isQuitting)
            {

                analytics.LogEvent(factory.CreateEvent("game_exit_no").ST1("menu").ST2("exit"));
            }
        }

        private void OnApplicationQuit()
        {
            isQuitting = true;
        }
    }
}
