/*
 * Handles the settings window buttons. The support and about buttons each log an options analytics
 * event, then open the support website or the about window. Closing logs options_closed with the
 * window it was opened over.
 */
using H.Common;
using H.Common.Analytics;
using JetBrains.Annotations;
using UnityEngine;

namespace H.Internal.Windows
{
    public class WindowSettings : WindowFromPoint
    {
        private const string SUPPORT_MAIL_ADDRESS = "support@gamestudio.example";

        private const string SUPPORT_WEBSITE = "https://help.gamestudio.example/a/games/";

        [UsedImplicitly]
        public void OpenSupportContact() {
            var eventData = new CustomEventData("contact_support_clicked", AnalyticsConst.VALUE_MENU, AnalyticsConst.VALUE_OPTIONS, AnalyticsTarget.HBI | AnalyticsTarget.Firebase | AnalyticsTarget.AppsFlyer);
            HCommon.Analytics.LogCustomEvent(eventData);

            Application.OpenURL(SUPPORT_WEBSITE);
        }

        /// <summary>
        /// Builds a mailto URI from the support address, with the subject and body escaped by
        /// CreateEscapeURL.
        /// </summary>
        private void SendMailToSupport() {
            string subject = CreateEscapeURL("Help");
            string body = CreateEscapeURL("Put your content here:\n\n");

            Application.OpenURL($"mailto:{SUPPORT_MAIL_ADDRESS}?subject={subject}&body={body}");
        }

        private string CreateEscapeURL(string content) {
            return WWW.EscapeURL(content).Replace("+", "%20");
        }

        [UsedImplicitly]
        public void OpenAbout() {
            var eventData = new CustomEventData("about_clicked", AnalyticsConst.VALUE_MENU, AnalyticsConst.VALUE_OPTIONS, AnalyticsTarget.HBI | AnalyticsTarget.Firebase | AnalyticsTarget.AppsFlyer);
            HCommon.Analytics.LogCustomEvent(eventData);

            HInternal.Windows.OpenAbout();
        }

        protected override void OnCloseButtonClicked() {
            LogSettingsCloseEvent();
        }

        /// <summary>
        /// Pause takes priority over the result window here; with neither open, the context is the
        /// menu.
        /// </summary>
        private static void LogSettingsCloseEvent() {
            string currentWindow = AnalyticsConst.VALUE_MENU;
            if (HInternal.Windows.GetWindow<WindowPause>() != null) {
                currentWindow = AnalyticsConst.VALUE_PAUSE;
            }
            else if (HInternal.Windows.GetWindow<WindowResult>() != null) {
                currentWindow = AnalyticsConst.VALUE_GAME_END;
            }

            var eventData = new CustomEventData("options_closed", AnalyticsConst.VALUE_MENU, currentWindow, AnalyticsTarget.HBI | AnalyticsTarget.Firebase | AnalyticsTarget.AppsFlyer);
            HCommon.Analytics.LogCustomEvent(eventData);
        }
    }
}
