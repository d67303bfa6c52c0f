/*
 * Holds the inspector-editable interstitial settings as a Unity asset: show thresholds for the
 * first ad and for later ones, a counter-reset flag, and on/off switches for the death and restart
 * placements.
 */
using UnityEngine;

namespace CalsaLio.Ads.Configs {
    [CreateAssetMenu(fileName = nameof(InterstitialAdsConfig), menuName = "CalsaLio/" + nameof(InterstitialAdsConfig))]
    public class InterstitialAdsConfig : Config.AbstractConfig {
        [SerializeField] private InterstitialShowParameters firstAdShowParameters;
        [SerializeField] private InterstitialShowParameters nextAdsShowParameters;
        [SerializeField] private bool allAdsResetCounter = true;
        /// <summary>
        /// Both placement switches default to on, so a new asset enables death and restart
        /// interstitials until they are turned off in the inspector.
        /// </summary>
        [SerializeField] private bool isDeathAdEnabled = true;
        [SerializeField] private bool isRestartAdEnabled = true;
        
        public InterstitialShowParameters FirstAdShowParameters => firstAdShowParameters;
        public InterstitialShowParameters NextAdsShowParameters => nextAdsShowParameters;
        public bool AllAdsResetCounter => allAdsResetCounter;
        public bool IsDeathAdEnabled => isDeathAdEnabled;
        public bool IsRestartAdEnabled => isRestartAdEnabled;
    }
}
