/*
 * Holds the result-screen settings: a summary-skip flag, advanced player buttons gated by a games
 * count, and banner options. When the config is applied, the base class handles the config string
 * first. If advanced buttons are enabled, each button's image URL is then cached in memory ahead
 * of use.
 */
using System.Collections.Generic;
using H.Common.Utils;
using H.Framework.Config;
using H.Framework.Utils;
using UnityEngine;

namespace H.Framework.Windows.Config
{
    [CreateAssetMenu(fileName = "ResultConfig.asset", menuName = "Dorrania/Config/ResultConfig")]
    public class ResultConfig : CalsaLio.Config.AbstractConfig
    {
        [Space] [SerializeField] private bool summaryScreenSkip;

        [Header("Advanced Player Buttons")] public bool advancedButtonsEnabled;
        public int gamesCountToAdvancedButtons;
        public List<UrlButtonData> advancedPlayerButtons;

        [Header("Result Banners")] public bool resultBannerEnabled;
        public int currencyBannerShownCount;


        public bool SummaryScreenSkip => summaryScreenSkip;

        public override void ApplyConfig(string configString)
        {
            base.ApplyConfig(configString);

            // Checked after base.ApplyConfig, so it sees whatever values that call left in the
            // fields.
            if (advancedButtonsEnabled)
            {
                foreach (var item in advancedPlayerButtons)
                {
                    CachedSpritesController.GetInstance().MemoryCacheSprite(item.imageUrl);
                }
            }
        }
    }

    [System.Serializable]
    public class UrlButtonData
    {
        public string url;
        public string imageUrl;
        public string analyticsTag;
    }
}
