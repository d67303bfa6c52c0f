/*
 * Maps build symbol names to the plugins they need. Each Plugins entry pairs a symbol name with
 * its required plugin values. GetRequiredPlugins turns those values into comma-separated text,
 * using a label from frameworkPluginsVersions where one exists and the enum name otherwise.
 * basePlugins lists what the framework itself needs.
 */
using System.Collections.Generic;

namespace CalsaLio.Utils
{
    public static class HScriptingSymbols
    {
        /// <summary>
        /// Entries built with no plugins, such as ADS, hold an empty array and give an empty
        /// string.
        /// </summary>
        public static readonly List<Plugins> directives = new List<Plugins>()
        {
            new Plugins("ADS"),
            new Plugins("UNITY_ADS_SERVICE", HPlugins.UnityAds),
            new Plugins("MOPUB_ADS_SERVICE", HPlugins.MoPub),
            
            new Plugins("ANALYTICS", HPlugins.HBI, HPlugins.AppsFlyer, HPlugins.Firebase),
            new Plugins("AUTH", HPlugins.Firebase),
            new Plugins("DATABASE", HPlugins.Firebase),
            new Plugins("LEADERBOARDS", HPlugins.Firebase),
            new Plugins("REMOTE_CONFIG", HPlugins.Firebase),

            new Plugins("PURCHASES", HPlugins.UnityPurchasing, HPlugins.UnityChannel)
        };
        
        public enum HPlugins
        {
            DoTween,
            TextMeshPro,
            VungleAds,
            UnityAds,
            HBI,
            AppsFlyer,
            Firebase,
            MoPub,
            UnityPurchasing,
            UnityChannel,
        }

        public struct Plugins
        {
            public readonly string name;
            /// <summary>
            /// A default-constructed Plugins leaves this array null, and GetRequiredPlugins then
            /// throws.
            /// </summary>
            private readonly HPlugins[] requiredPlugins;

            public Plugins(string name, params HPlugins[] plugins)
            {
                this.name = name;
                this.requiredPlugins = plugins;
            }

            public string GetRequiredPlugins()
            {
                string requiredPlugins = string.Empty;
                for (int i = 0; i < this.requiredPlugins.Length; i++)
                {
                    if (i > 0)
                    {
                        // The separator goes before every entry after the first, so three plugins
                        // give a, b, c with no trailing comma.
                        requiredPlugins += ", ";
                    }
                    
                    HPlugins plugin = this.requiredPlugins[i];
                    if (frameworkPluginsVersions.TryGetValue(plugin, out string version) == true)
                    {
                        requiredPlugins += version;
                    }
                    else
                    {
                        requiredPlugins += plugin.ToString();
                    }
                }
                return requiredPlugins;
            }
        }

        /// <summary>
        /// Initialized after directives in textual order, so Plugins constructors must not read it;
        /// GetRequiredPlugins reads it only later, at call time.
        /// </summary>
        private static readonly Dictionary<HPlugins, string> frameworkPluginsVersions = new Dictionary<HPlugins, string>()
        {
            { HPlugins.VungleAds, "VunglePlugin-6.2.0" },
            { HPlugins.AppsFlyer, "AppsFlyerUnityPlugin_v4.14.3" },
            { HPlugins.Firebase, "firebase_unity_sdk_4.5.2" },
            { HPlugins.MoPub, "MoPubUnity + Adapters" },
            { HPlugins.UnityAds, "Enable Build-in ads option in Services:Ads " }
        };
        
        public static Plugins basePlugins = new Plugins("CalsaLio", HPlugins.DoTween, HPlugins.TextMeshPro);
    }
}
