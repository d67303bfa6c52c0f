/*
 * Fans each analytics event out to a list of backend services (HBI, AppsFlyer and Firebase). The
 * list is built lazily from AnalyticsConfig on the first event, not at injection time.
 */
using System.Collections.Generic;
using CalsaLio.Config;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Analytics.Services
{
    [UsedImplicitly]
    public class MainAnalyticsService : IAnalyticsService
    {
        [Inject] private IConfigService config;

        /// <summary>
        /// Set after the first Init attempt whether or not the config was found, so a missing
        /// config is reported once and later events go to no service.
        /// </summary>
        private bool initialized = false;
        private readonly List<IAnalyticsService> services = new List<IAnalyticsService>();
        
        public void LogEvent(AnalyticsEvent e)
        {
            // Must run before the loop, so the very first event already reaches the services that
            // Init creates.
            TryInit();
            Debug.LogFormat("[Analytics] Sending analytics event: {0}.", e);
            foreach (var service in services)
            {
                service.LogEvent(e);
            }
        }

        public void LogMonetizationEvent(MonetizationAnalyticsEvent e)
        {
            TryInit();
            Debug.LogFormat("[Analytics] Sending monetization analytics event: {0}.", e);
            foreach (var service in services)
            {
                service.LogMonetizationEvent(e);
            }
        }

        private void TryInit()
        {
            if (!initialized) Init();
        }

        private void Init()
        {
            var analyticsConfig = config.GetConfig<AnalyticsConfig>();
            if (analyticsConfig != null)
            {
                // Services receive every event in this order.
                services.Add(new HBIAnalyticsService(analyticsConfig.HBI));
                services.Add(new AppsFlyerAnalyticsService(analyticsConfig.AppsFlyer));
                services.Add(new FirebaseAnayticsService());
            }
            else
            {
                Debug.LogError("[Init] Analytics config not found.");
            }
            initialized = true;
        }
    }
}
