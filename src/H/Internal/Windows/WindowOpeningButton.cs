/*
 * Opens a configured window type, first logging a click event for settings and leaderboard
 * windows. The event's place parameter reflects which window is showing: the pause window takes
 * priority, then the result window, and otherwise the menu.
 */
using H.Common;
using H.Common.Analytics;
using H.Framework;
using H.Framework.Windows;
using JetBrains.Annotations;
using UnityEngine;

namespace H.Internal.Windows
{
    public class WindowOpeningButton : MonoBehaviour
    {
        [SerializeField]
        private WindowType type;

        [UsedImplicitly]
        public void OpenWindow()
        {
            LogAnalyticsEvent();
            // Logging runs first, so the place is worked out from the windows that were open
            // before this one.
            CalsaLio.Windows.OpenWindow(type);
        }

        private void LogAnalyticsEvent()
        {
            // Both leaderboard types log the same rank event, and other types log nothing.
            switch (type)
            {
                case WindowType.Settings:
                    LogOptionsClicked();
                    break;
                case WindowType.Leaderboards:
                    LogRankClicked();
                    break;
                case WindowType.InGameLeaderboards:
                    LogRankClicked();
                    break;
                default:
                    break;
            }
        }

        private void LogOptionsClicked()
        {
            string place = AnalyticsConst.VALUE_MENU;

            // Pause is checked before result, so if both windows exist the event reports the pause
            // menu.
            if (HInternal.Windows.GetWindow<WindowPause>() != null)
            {
                place = AnalyticsConst.VALUE_PAUSE;
            }
            else if (HInternal.Windows.GetWindow<WindowResult>() != null)
            {
                place = AnalyticsConst.VALUE_GAME_END;
            }

            // Category and label stay fixed and only the place varies; the event goes to three
            // analytics targets.
            HCommon.Analytics.LogCustomEvent(new CustomEventData(
                "options_clicked",
                AnalyticsConst.VALUE_MENU,
                AnalyticsConst.VALUE_BUTTON,
                place,
                AnalyticsTarget.AppsFlyer | AnalyticsTarget.HBI | AnalyticsTarget.Firebase));
        }

        private static void LogRankClicked()
        {
            string place = AnalyticsConst.VALUE_MENU;

            // Uses implicit bool conversion where LogOptionsClicked compares with null; both ask
            // whether the window was found.
            if (HInternal.Windows.GetWindow<WindowPause>())
            {
                place = AnalyticsConst.VALUE_PAUSE;
            }
            else if (HInternal.Windows.GetWindow<WindowResult>())
            {
                place = AnalyticsConst.VALUE_GAME_END;
            }

            HCommon.Analytics.LogCustomEvent(new CustomEventData(
                "rank_clicked",
                AnalyticsConst.VALUE_MENU,
                AnalyticsConst.VALUE_BUTTON,
                place,
                AnalyticsTarget.AppsFlyer | AnalyticsTarget.HBI | AnalyticsTarget.Firebase));
        }
    }
}
