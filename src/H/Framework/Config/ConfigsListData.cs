/*
 * Validates a list of config assets whenever the asset loads or is edited. It compares the runtime
 * types of the assigned configs with the AbstractConfig types that GetDerivedTypes gives, and logs
 * one error naming every type that has no entry. Only when no type is missing does it go on to
 * count null slots in the list and report them.
 */
namespace H.Framework.Config {
    using H.Internal.App;
    using Ads.AdMob;
    using Ads.FBAudience;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;
    using Object = UnityEngine.Object;

    [CreateAssetMenu(fileName = "ConfigsListData", menuName = "Dorrania/Config/ConfigsListData", order = -1)]
    public partial class ConfigsListData : ScriptableObject
    {
        public List<AbstractConfig> configs = new List<AbstractConfig>();
        /// <summary>
        /// These are the exact types that GetOnlyNeededTypes removes from a sequence. A subclass of
        /// one of them is not removed, because List.Contains compares Type objects by equality.
        /// </summary>
        private static readonly List<Type> NotNeededTypes = new List<Type>()
        {
            typeof(NicknamesConfig),
            typeof(VungleAdsConfig),
            typeof(GameHubConfig),
            typeof(HubEconomyConfig),
            typeof(FBAudienceConfig),
            typeof(AdMobAdsConfig),
        };

        /// <summary>
        /// Runs the same validation as an edit, so loading the asset also reports problems.
        /// </summary>
        private void Awake()
        {
            OnValidate();
        }

        private void OnValidate()
        {
            // A list left null in serialized data would make the LINQ queries below throw, so it
            // is rebuilt empty first.
            if (configs == null)
            {
                configs = new List<AbstractConfig>();
            }

            var allConfigTypes = GetDerivedTypes(typeof(AbstractConfig), false);

            var missingConfigsNames = GetMissingConfigsNames(allConfigTypes);

            // Null entries are reported only when no type is missing; with one missing type and
            // two null slots, only the missing type is logged.
            if (missingConfigsNames.Length > 0)
            {
                Debug.LogErrorFormat(this,"Missing Configs: \n - {0} \nCreate and assign them", string.Join(",\n - ", missingConfigsNames));
            }
            else
            {
                CheckNulls();
            }
        }

        private void CheckNulls() {
            var nullsCount = configs.Count(x => x == null);

            if (nullsCount > 0) {
                Debug.LogErrorFormat(this, "Nulls Configs - {0} \nRemove them from configs list", nullsCount);
            }
        }

        /// <summary>
        /// Matching is by exact runtime type, so a config whose class derives from a listed type
        /// does not count for it. Example: configs holds a RemoteConfig and a null slot, and
        /// allConfigTypes is RemoteConfig and GameHubConfig, so the result is one name,
        /// GameHubConfig.
        /// </summary>
        private string[] GetMissingConfigsNames(IEnumerable<Type> allConfigTypes)
        {
            var validConfigs = configs.Where(x => x != null);
            var configTypes = validConfigs.Select(x => x.GetType());
            var missingConfigTypes = allConfigTypes.Where(x => !configTypes.Contains(x));
            return missingConfigTypes.Select(x => x.Name).ToArray();
        }

        private static IEnumerable<Type> GetOnlyNeededTypes(IEnumerable<Type> assignableTypes)
        {
            return assignableTypes.Where(x => !NotNeededTypes.Contains(x));
        }
    }
}
