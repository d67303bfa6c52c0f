/*
 * Builds the provider service list from config and hands it, with the waterfall config, to the ads
 * model. Only a MoPub service is created, from AdsConfig's MoPub settings. Without AdsConfig an
 * error is logged and the model still gets initialized, with an empty list.
 */
using System.Collections.Generic;
using CalsaLio.Ads.Configs;
using CalsaLio.Ads.Services;
using CalsaLio.Config;
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.Ads.Commands
{
    public class InitAdsCommand : HCommand
    {
        [Inject] private IAdsModel ads;
        [Inject] private IConfigService config;

        public override void Execute()
        {
            InitAds();
        }

        private void InitAds()
        {
            var waterfallConfig = config.GetConfig<AdsWaterfallConfig>();
            var services = new List<IAdsProviderService>();

            var adsConfig = config.GetConfig<AdsConfig>();
            if (adsConfig != null)
            {
                services.Add(new MoPubAdsService(adsConfig.MoPub));
            }
            else
            {
                Debug.LogError("[Init] Ads config not found.");
            }

            ads.Init(waterfallConfig, services);
        }
    }
}
