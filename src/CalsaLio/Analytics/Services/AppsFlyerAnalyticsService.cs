/*
 * Sends analytics events to AppsFlyer as rich events, with every parameter converted to a string.
 * Setup runs in the constructor, using the device identifier as customer user ID, the app
 * identifier and the config's dev key.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace CalsaLio.Analytics.Services
{
    public class AppsFlyerAnalyticsService : IAnalyticsService
    {
        public AppsFlyerAnalyticsService(AFAnalyticsConfig config)
        {
            AppsFlyer.setCustomerUserID(SystemInfo.deviceUniqueIdentifier);
            AppsFlyer.setIsDebug(false);
            AppsFlyer.setAppID(Application.identifier);
            AppsFlyer.init(config.devKey);
        }
        
        public void LogEvent(AnalyticsEvent e)
        {
            AppsFlyer.trackRichEvent(e.EventName, GetParameters(e));
        }

        public void LogMonetizationEvent(MonetizationAnalyticsEvent e)
        {
            AppsFlyer.trackRichEvent(e.EventName, GetParameters(e));
        }

        private static Dictionary<string, string> GetParameters(AnalyticsEvent e)
        {
            // Relies on each value's ToString, so a null parameter value throws here.
            return e.parameters.ToDictionary(q => q.Key, q => q.Value.ToString());
        }
    }
}
