/*
 * Decides when a restart interstitial may be shown, based on the last game's length, lifetime and
 * session game counts, and the time elapsed since the previous ad. Gameplay events update the
 * session counter and the game length. Update accumulates unscaled time into a countdown that is
 * saved to PlayerPrefs on disable and restored in Start. The first ad of this component's life is
 * gated by game counts only. Later ads need both a game gap and the time delay, and ResultCallback
 * resets both.
 */
#region Using Directives

using System;
using H.Common;
using H.Common.Ads;
using UnityEngine;

#endregion

namespace H.Framework.Interstitial
{
    public class RestartAdController : MonoBehaviour
    {
        /// <summary>
        /// PlayerPrefs key for the countdown, so the seconds since the last ad carry over between
        /// app sessions.
        /// </summary>
        private const string INTERSTITIAL_COUNTDOWN = "interstitialCountdownKey";

        private float interstitialCountdown;

        private int sessionGamesPlayed;
        /// <summary>
        /// Value of sessionGamesPlayed when the last ad result arrived.
        /// </summary>
        private int lastGameAdInSession;

        private float startGameTime;
        private float lastGameDuration;

        private bool firstShow = true;

        private InterstitialConfig config;
        private InterstitialConfig Config
        {
            get
            {
                if (config == null)
                {
                    GetNewConfig();
                }

                return config;
            }
        }

        private long GamesPlayed => HCommon.Save.GetLocalGameSave<GameSaveData>().GetGamesPlayed();

        private Func<bool> enoughGamesToShowFirstAd;

        /// <summary>
        /// The rule is chosen once, on first read, and then kept. A player whose lifetime games
        /// already reach FirstShowRestartInterstitialGamesCount waits for
        /// NextShowRestartInterstitialGamesCount games in this session, while a newer player keeps
        /// the lifetime rule. With a first-show count of 3, a player with 2 saved games gets the ad
        /// once the saved count reaches 3.
        /// </summary>
        private Func<bool> EnoughGamesToShowFirstAd
        {
            get
            {
                if (enoughGamesToShowFirstAd == null)
                {
                    if (EnoughGamesToShowFirstTimeEverAd())
                    {
                        enoughGamesToShowFirstAd = EnoughGamesToShowFirstSessionAd;
                    }
                    else
                    {
                        enoughGamesToShowFirstAd = EnoughGamesToShowFirstTimeEverAd;
                    }
                }

                return enoughGamesToShowFirstAd;
            }
            set
            {
                enoughGamesToShowFirstAd = value;
            }
        }

        private void Awake()
        {
            HCommon.Game.OnGameplayLost += OnGameplayLost;
            HCommon.Game.OnGameplayStart += OnGameplayStart;
            HCommon.Config.OnConfigFetched += OnConfigFetched;
        }

        private void OnGameplayLost()
        {
            lastGameDuration = Time.unscaledTime - startGameTime;
        }

        private void GetNewConfig()
        {
            config = CalsaLio.Config.GetConfig<InterstitialConfig>();
        }

        private void OnConfigFetched(bool applied)
        {
            if (applied)
            {
                GetNewConfig();
            }
        }

        private bool EnoughGamesToShowFirstTimeEverAd()
        {
            return GamesPlayed >= Config.FirstShowRestartInterstitialGamesCount;
        }

        private bool EnoughGamesToShowFirstSessionAd()
        {
            return sessionGamesPlayed >= Config.NextShowRestartInterstitialGamesCount;
        }

        private void OnInterstitialShown()
        {
            interstitialCountdown = 0;
            PlayerPrefs.SetFloat(INTERSTITIAL_COUNTDOWN, 0);

            lastGameAdInSession = sessionGamesPlayed;
        }

        public  void ResultCallback(AdsResult result, string adsProvider)
        {
            OnInterstitialShown();
        }

        private void OnGameplayStart()
        {
            sessionGamesPlayed++;
            startGameTime = Time.unscaledTime;
        }

        private void Start()
        {
            interstitialCountdown = 0;
            if (PlayerPrefs.HasKey(INTERSTITIAL_COUNTDOWN))
            {
                interstitialCountdown = PlayerPrefs.GetFloat(INTERSTITIAL_COUNTDOWN);
            }
        }

        public bool CanShowRestartVideoAd()
        {
            if (Config == null || !Config.IsRestartInterstitialEnabled)
            {
                return false;
            }

            float minGameplayTime = Config.RestartInterstitialMinGameplayTime;
            if (lastGameDuration < minGameplayTime)
            {
                return false;
            }

            if (firstShow)
            {
                if (EnoughGamesToShowFirstAd())
                {
                    firstShow = false;
                    
                    // Starts the delay from zero for the next ad even before the result callback
                    // arrives.
                    interstitialCountdown = 0;
                    PlayerPrefs.SetFloat(INTERSTITIAL_COUNTDOWN, 0);
                    
                    return true;
                }
            }
            else
            {
                float timeDelay = Config.DelayBetweenRestartInterstitial;
                if (EnoughGamesBetweenRestartVideoAds() && interstitialCountdown >= timeDelay)
                {
                    return true;
                }
            }

            return false;
        }

        private bool EnoughGamesBetweenRestartVideoAds()
        {
            // With lastGameAdInSession 3 and a gap of 2, session game 5 gives 5-3-1 = 1 and fails,
            // while game 6 gives 2 and passes.
            return sessionGamesPlayed - lastGameAdInSession - 1 >= Config.GamesBetweenRestartInterstitial;
        }

        private void Update()
        {
            // Runs only while the component is enabled, and ignores Time.timeScale.
            interstitialCountdown += Time.unscaledDeltaTime;
        }

        private void OnDisable()
        {
            PlayerPrefs.SetFloat(INTERSTITIAL_COUNTDOWN, interstitialCountdown);
        }

        private void OnDestroy()
        {
            // While the application quits, the handlers are left subscribed.
            if (GameController.IsQuitting)
            {
                return;
            }
            HCommon.Game.OnGameplayLost -= OnGameplayLost;
            HCommon.Game.OnGameplayStart -= OnGameplayStart;
            HCommon.Config.OnConfigFetched -= OnConfigFetched;
        }
    }
}
