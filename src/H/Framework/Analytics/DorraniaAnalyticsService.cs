/*
 * Sends analytics to the dorrania.Analytics client held in hbi. Initialize builds that client from
 * the HBI section of the config and logs its user and session ids. Custom events reach it only
 * when their target flags include HBI. The user id falls back to the saved UID while the client is
 * not yet created.
 */
using H.Common.Analytics;
using H.Framework.Config;
using System.Collections.Generic;
using UnityEngine;

namespace H.Framework.Analytics
{
    public class DorraniaAnalyticsService : IAnalyticsService
    {
        private dorrania.Analytics hbi;

        public void Initialize(AnalyticsConfig config)
        {
            HbiAnalyticsConfig hbiConfig = config.HbiConfig;
            hbi = new dorrania.Analytics(hbiConfig.ProjectName, hbiConfig.Sku, hbiConfig.IsDebugMode, string.Empty);
            PrintHbiData();
        }

        public void LogCustomEvent(CustomEventData eventData)
        {
            // Events whose TargetAnalytics flags lack the HBI bit are ignored.
            if ((eventData.TargetAnalytics & AnalyticsTarget.HBI) != AnalyticsTarget.HBI)
                return;

            // Only the additional-parameter dictionary is forwarded, so an event with no
            // parameters produces no call at all.
            if (eventData.AdditionalParameters.Count > 0)
            {
                hbi.LogEvent(eventData.AdditionalParameters);
            }
        }

        public string GetHBIID()
        {
            // Before Initialize has run, hbi is null and the id comes from the saved UID instead.
            if (hbi != null)
                return hbi.UserId();
            else
                return Internal.HInternal.Save.UID;
        }

        private void PrintHbiData()
        {
            Debug.Log(string.Format("[HBI] User ID: {0} \n Session ID: {1}", hbi.UserId(), hbi.SessionId()));
        }

        public void LogMonetizeEvent(Dictionary<string, object> eventData, long cents)
        {
            hbi.LogMonetizeEvent(eventData, cents);
        }
    }
}
