/*
 * Forwards analytics events to a dorrania.Analytics instance built from the project name and sku
 * in the config; monetization events are passed along with their cents.
 */
using CalsaLio.GDPR;
using UnityEngine;

namespace CalsaLio.Analytics.Services
{
    public class HBIAnalyticsService : IAnalyticsService
    {
        private readonly dorrania.Analytics hbi;

        public HBIAnalyticsService(HBIAnalyticsConfig config)
        {
            hbi = new dorrania.Analytics(
                config.projectName, 
                config.sku, 
                Debug.isDebugBuild, 
                string.Empty);

            if (Debug.isDebugBuild)
            {
                Debug.LogFormat("[HBI] UserID: {0}.", hbi.UserId());
            }
            
            // Outside the editor, the stored GDPR consent decides whether sensitive data may be
            // sent; in the editor no consent call is made.
            if (!Application.isEditor)
            {
                var consent = PlayerConsents.GetGDPRConsent();
                hbi.AllowSendSensitiveData(consent);
            }
        }
        
        public void LogEvent(AnalyticsEvent e)
        {
            hbi.LogEvent(e.parameters);
        }

        public void LogMonetizationEvent(MonetizationAnalyticsEvent e)
        {
            hbi.LogMonetizeEvent(e.parameters, e.Cents);
        }
    }
}
