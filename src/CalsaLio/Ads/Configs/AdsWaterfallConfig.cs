/*
 * A config asset listing the active ad provider IDs in the order they are tried. AdsWaterfallModel
 * rebuilds its queue from this list whenever the config changes.
 */
using CalsaLio.Config;
using UnityEngine;

namespace CalsaLio.Ads.Configs
{
    [CreateAssetMenu(
        fileName = "AdsWaterfallConfig.asset",
        menuName = "CalsaLio/AdsWaterfallConfig"
        )]
    public class AdsWaterfallConfig : AbstractConfig
    {
        [SerializeField] private string[] activeProviders;
        
        public string[] ActiveProviders => activeProviders;
    }
}
