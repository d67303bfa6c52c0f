/*
 * Config asset for analytics, in two groups: a project name and SKU for HBI, and a dev key and iOS
 * app ID for AppsFlyer. All strings default to empty, not null.
 */
using System;
using UnityEngine;

namespace CalsaLio.Analytics {
    [CreateAssetMenu(fileName = "AnalyticsConfig.asset", menuName = "CalsaLio/" + nameof(AnalyticsConfig))]
    public class AnalyticsConfig : Config.AbstractConfig {
        public HBIAnalyticsConfig HBI;
        public AFAnalyticsConfig AppsFlyer;
    }
    
    [Serializable]
    public class HBIAnalyticsConfig {
        public string projectName = string.Empty;
        public string sku = string.Empty;
    }
    
    [Serializable]
    public class AFAnalyticsConfig {
        public string devKey = string.Empty;
        public string iOSAppID = string.Empty;
    }
}
