/*
 * A config asset created from the editor menu, holding ad provider settings. It exposes the MoPub
 * provider config and the AppLovin SDK key read-only.
 */
using CalsaLio.Config;
using UnityEngine;

namespace CalsaLio.Ads.Configs
{
    [CreateAssetMenu(
        fileName = "AdsConfig.asset",
        menuName = "CalsaLio/AdsConfig"
        )]
    public class AdsConfig : AbstractConfig
    {
        [Header("MoPub Settings")]
        [SerializeField] AdsProviderConfig moPub;
        [SerializeField] private AdsProviderConfig unity;
        [SerializeField] private string appLovinSDKKey;

        public AdsProviderConfig MoPub => moPub;
        public string AppLovinSdkKey => appLovinSDKKey;
    }
}
