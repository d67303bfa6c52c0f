/*
 * Passes custom events to Unity Analytics by name with their parameters. Initialize and
 * monetization logging do nothing.
 */
using H.Common.Analytics;
using H.Framework.Config;
using System.Collections.Generic;
using UnityEngine.Analytics;

namespace H.Framework.Analytics
{
    public class UnityAnalyticsService : IAnalyticsService
    {
        public void Initialize(AnalyticsConfig config)
        {
        }

        /// <summary>
        /// There is no TargetAnalytics check, so every custom event is sent here whatever its
        /// flags.
        /// </summary>
        public void LogCustomEvent(CustomEventData eventData)
        {
            UnityEngine.Analytics.Analytics.CustomEvent(eventData.EventName, eventData.AdditionalParameters);
        }

        public void LogMonetizeEvent(Dictionary<string, object> eventData, long cents)
        {
        }
    }
}
