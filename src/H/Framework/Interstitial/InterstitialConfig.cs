/*
 * Holds the tunable settings for the restart, death, currency and continue ads as serialized
 * private fields exposed through read-only properties. The ad controllers read it through
 * CalsaLio.Config.GetConfig, so the values on the asset, or in a fetched config, decide when each
 * ad may appear.
 */
#region Using Directives

using H.Framework.Config;
using UnityEngine;

#endregion

namespace H.Framework.Interstitial
{
    [System.Serializable]
    [CreateAssetMenu(fileName = "InterstitialConfig.asset", menuName = "Dorrania/Config/InterstitialConfig")]
    public class InterstitialConfig : CalsaLio.Config.AbstractConfig
    {
        // RESTART INTERSTITIAL
        [Header("Restart Interstitial fields")]
        [SerializeField] private float restartInterstitialMinGameplayTime;
        /// <summary>
        /// Lifetime games needed before the first restart interstitial; for a player who already
        /// has that many, the next-show count is compared with games played in the current session
        /// instead.
        /// </summary>
        [SerializeField] private long  firstShowRestartInterstitialGamesCount;
        [SerializeField] private long  nextShowRestartInterstitialGamesCount;
        /// <summary>
        /// Games that must pass between restart ads; the controller requires games since the last
        /// ad, minus one, to reach this value.
        /// </summary>
        [SerializeField] private long  gamesBetweenRestartInterstitial;
        /// <summary>
        /// Seconds of unscaled time that must pass since the last restart ad; the controller keeps
        /// this countdown across sessions.
        /// </summary>
        [SerializeField] private float delayBetweenRestartInterstitial;
        [SerializeField] private bool  isRestartInterstitialEnabled;

        // CURRENCY AD
        [Header("Currency Interstitial fields")]
        [SerializeField] private bool currencyAdEnabled;

        // DEATH AD
        [Header("Death Interstitial fields")]
        [SerializeField] private bool showDeathAdBeforeContinue = true;
        [SerializeField] private bool showDeathAdAfterContinue  = true;
        /// <summary>
        /// A death ad needs more losses than this since the last one, so 1 allows at most every
        /// second loss.
        /// </summary>
        [SerializeField] private int  deathsCountBetweenDeathAd = 1;

        // CONTINUE AD
        [Header("Continue Interstitial fields")]
        [SerializeField] private float continueButttonVisibleTime                = 3.5f;
        [SerializeField] [Range(0, 1)] private float  percentOfContinueTimeBeforeBottomButtonsShow = 0.25f;

        /// <summary>
        /// No header precedes these currency settings, so the inspector shows them under the
        /// continue section; CurrencyAdController compares the last game's length with
        /// gameplayTimeBeforeCurrencyAd and credits currencyAdValue.
        /// </summary>
        [SerializeField] private float gameplayTimeBeforeCurrencyAd   = 3.5f;
        [SerializeField] private int   currencyAdValue                = 25;
        [SerializeField] private int   gamesBetweenCurrencyAds        = 1;
        [SerializeField] private int   currencyAdExplosionsCount      = 3;
        [SerializeField] private int   currencyAdMinCoinsPerExplosion = 10;
        [SerializeField] private int   currencyAdMaxCoinsPerExplosion = 20;

        public float DelayBetweenRestartInterstitial => delayBetweenRestartInterstitial;

        public float RestartInterstitialMinGameplayTime => restartInterstitialMinGameplayTime;
        public long FirstShowRestartInterstitialGamesCount => firstShowRestartInterstitialGamesCount;
        public long NextShowRestartInterstitialGamesCount => nextShowRestartInterstitialGamesCount;
        public long GamesBetweenRestartInterstitial => gamesBetweenRestartInterstitial;
        public bool IsRestartInterstitialEnabled => isRestartInterstitialEnabled;

        public bool ShowDeathAdBeforeContinue => showDeathAdBeforeContinue;
        public bool ShowDeathAdAfterContinue => showDeathAdAfterContinue;
        public int DeathsCountBetweenDeathAd => deathsCountBetweenDeathAd;

        /// <summary>
        /// Backed by the serialized field name as spelled; renaming that field would make Unity
        /// drop the values stored in existing assets unless the old name is mapped with
        /// FormerlySerializedAs.
        /// </summary>
        public float ContinueButtonVisibleTime => continueButttonVisibleTime;
        public float PercentOfContinueTimeBeforeBottomButtonsShow => percentOfContinueTimeBeforeBottomButtonsShow;

        public bool CurrencyAdEnabled => currencyAdEnabled;
        public float GameplayTimeBeforeCurrencyAd => gameplayTimeBeforeCurrencyAd;
        public int CurrencyAdValue => currencyAdValue;
        public int GamesBetweenCurrencyAds => gamesBetweenCurrencyAds;
        public int CurrencyAdExplosionsCount => currencyAdExplosionsCount;
        public int CurrencyAdMinCoinsPerExplosion => currencyAdMinCoinsPerExplosion;
        public int CurrencyAdMaxCoinsPerExplosion => currencyAdMaxCoinsPerExplosion;
    }
}
