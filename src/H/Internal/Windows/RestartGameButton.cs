/*
 * Restarts the game from a button and logs a game-exit analytics event only when the button is
 * flagged as being in the pause menu.
 */
using System.Collections.Generic;
using H.Common;
using H.Common.Analytics;
using UnityEngine;

namespace H.Internal.Windows
{
    public class RestartGameButton : MonoBehaviour
    {
        [SerializeField]
        private bool inPause;

        public void Retry()
        {
            LogRestartGameEvent();
            // The ad request, the restart and the time-scale reset run in this order; the scale
            // goes back to 1 so the restarted game runs at normal speed whatever scale was set
            // before.
            HCommon.Interstital.ShowRestartAdVideo();
            HCommon.Game.RestartGame();
            Time.timeScale = 1;
        }

        private void LogRestartGameEvent()
        {
            if (!inPause)
            {
                return;
            }

            string eventName = "game_exited";
            string eventCategory = AnalyticsConst.VALUE_GAMEPLAY;
            // The score at exit is sent as the event value to three analytics targets.
            Dictionary<string, object> dict = new Dictionary<string, object>
            {
                {
                    AnalyticsConst.PARAM_VALUE,
                    HCommon.GameplayInterface.GetScore()
                }
            };

            HCommon.Analytics.LogCustomEvent(new CustomEventData(eventName, eventCategory, dict,
                AnalyticsTarget.HBI | AnalyticsTarget.Firebase | AnalyticsTarget.AppsFlyer));
        }
    }
}
