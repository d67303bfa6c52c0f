/*
 * Logs the no-thanks click as a gameplay/continue analytics event, then closes the continue
 * window.
 */
using H.Common;
using H.Common.Analytics;
using H.Framework;
using JetBrains.Annotations;
using UnityEngine;

namespace H.Internal.Windows
{
    public class NoThanksButton : MonoBehaviour
    {
        [UsedImplicitly]
        public void Click() {
            AnalyticsLog("no_thanks_button_click");
            CalsaLio.Windows.CloseContinue();
        }

        private void AnalyticsLog(string eventType) {
            var eventData = new CustomEventData(
                eventType, AnalyticsConst.VALUE_GAMEPLAY, AnalyticsConst.VALUE_CONTINUE,
                AnalyticsTarget.HBI | AnalyticsTarget.Firebase | AnalyticsTarget.AppsFlyer);

            HCommon.Analytics.LogCustomEvent(eventData);
        }
    }
}
