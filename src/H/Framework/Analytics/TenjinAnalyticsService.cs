/*
 * Sends custom events to Tenjin through one lazily created instance. The instance's API key is
 * always read from the global config, never from the config passed to Initialize. Initialize
 * connects that instance, and events flagged for Tenjin send only their name. Monetization events
 * are ignored.
 */
using H.Common.Analytics;
using H.Framework.Config;
using System.Collections.Generic;

namespace H.Framework.Analytics
{
    public class TenjinAnalyticsService : IAnalyticsService
    {
        private BaseTenjin tenjinInstance;

        /// <summary>
        /// The instance is created on first access with the TenjinApiKey from CalsaLio.Config.
        /// Every later access reuses it.
        /// </summary>
        private BaseTenjin TenijnInstance
        {
            get
            {
                if (tenjinInstance == null)
                {
                    tenjinInstance = Tenjin.getInstance(CalsaLio.Config.GetConfig<AnalyticsConfig>().TenjinApiKey);
                }
                return tenjinInstance;
            }
        }

        public void Initialize(AnalyticsConfig config)
        {
            // The config argument is ignored, and connecting happens only when a global
            // AnalyticsConfig exists.
            AnalyticsConfig tenjinConfig = CalsaLio.Config.GetConfig<AnalyticsConfig>();
            if (tenjinConfig != null)
            {
                TenijnInstance.Connect();
            }
        }

        public void LogCustomEvent(CustomEventData eventData)
        {
            if ((eventData.TargetAnalytics & AnalyticsTarget.Tenjin) != AnalyticsTarget.Tenjin)
                return;

            // Only the event name is sent, and the additional parameters are dropped.
            TenijnInstance.SendEvent(eventData.EventName);
        }

        public void LogMonetizeEvent(Dictionary<string, object> eventData, long cents)
        {
        }
    }
}
