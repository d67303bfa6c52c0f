/*
 * Adds Slings data to analytics events and logs this game's gameplay and launch events.
 * AddParameters appends wallet currency, games played, best score and every statistics entry to an
 * event's extra parameters. The overridden gameplay and app-start hooks read the save data,
 * increase the games-played count when gameplay starts, and send named custom events to the listed
 * analytics targets.
 */
using System.Collections.Generic;
using H.Common;
using H.Common.Analytics;
using H.Framework.PlayerSave;

namespace H.Games.Slings.Configs {
    public class SlingsAnalyticsController : BaseAnalyticsController {
        private void Awake() {
            CheckForOtherInstances<SlingsAnalyticsController>();
        }

        /// <summary>
        /// Fills the event's existing AdditionalParameters dictionary in place. Dictionary.Add
        /// throws on a key that is already present, so the statistics keys must differ from one
        /// another and from the three keys added first.
        /// </summary>
        protected override void AddParameters(ref CustomEventData eventData) {
            PlayerGameWalletSave gameWallet = HCommon.Save.GetGameWallet();
            SlingsSaveData gameSave = HCommon.Save.GetGameSave<SlingsSaveData>();
            StatisticsSaveData statistics = HCommon.Save.GetGameStatisticsSaveData();

            Dictionary<string, object> eventParams = eventData.AdditionalParameters;
            // Each value is cast to int before it is stored.
            eventParams.Add(AnalyticsConst.PARAM_CHIPS, (int)gameWallet.GameCurrency);
            eventParams.Add(AnalyticsConst.PARAM_GAMES, (int)gameSave.GetGamesPlayed());
            eventParams.Add(AnalyticsConst.PARAM_BEST_SCORE, (int)gameSave.GetBestScore());

            Dictionary<string, object> statisticsParams = statistics.BuildParametersDictionary();
            foreach (KeyValuePair<string, object> keyPair in statisticsParams) {
                eventParams.Add(keyPair.Key, keyPair.Value);
            }
        }

        protected override void OnGameplayStart() {
            base.OnGameplayStart();
            SlingsSaveData saveData = HCommon.Save.GetGameSave<SlingsSaveData>();
            // Without a game save, nothing is counted and no start event is sent.
            if (saveData == null) {
                return;
            }
            // Counts this game before the start event is logged.
            saveData.AddGamesPlayed(true);
            LogGameplayStartEvent();
        }

        private void LogGameplayStartEvent() {
            CustomEventData eventData = new CustomEventData("game_started", AnalyticsConst.VALUE_GAMEPLAY, new Dictionary<string, object>() {
                {AnalyticsConst.PARAM_VALUE, 1}
            }, AnalyticsTarget.HBI | AnalyticsTarget.Firebase | AnalyticsTarget.AppsFlyer);
            HCommon.Analytics.LogCustomEvent(eventData);
        }

        protected override void OnGameplayEnd() {
            PlayerGameWalletSave walletSave = HCommon.Save.GetGameWallet();
            // Without a wallet save, the finish event is skipped.
            if (walletSave == null) {
                return;
            }
            // The event value is the currency gained since gameplay started.
            CustomEventData eventData = new CustomEventData("game_finished", AnalyticsConst.VALUE_GAMEPLAY, new Dictionary<string, object>() {
                {AnalyticsConst.PARAM_VALUE, walletSave.GetCurrencySinceGameplayStart()}
            }, AnalyticsTarget.HBI | AnalyticsTarget.Firebase | AnalyticsTarget.AppsFlyer);
            HCommon.Analytics.LogCustomEvent(eventData);
        }

        protected override void OnAppStart() {
            base.OnAppStart();
            StatisticsSaveData saveData = HCommon.Save.GetGameStatisticsSaveData();
            // The statistics save serves only as a guard here; no launch event is logged while it
            // is missing.
            if (saveData == null) {
                return;
            }
            CustomEventData customEvent = new CustomEventData("launch_opened", AnalyticsConst.VALUE_LAUNCH, new Dictionary<string, object>() {
                {AnalyticsConst.PARAM_FIRST, AnalyticsConst.VALUE_LAUNCH},
                {AnalyticsConst.PARAM_VALUE, 1}
            }, AnalyticsTarget.HBI | AnalyticsTarget.Firebase | AnalyticsTarget.AppsFlyer);
            // Goes through the inherited LogCustomEvent, while the gameplay events call
            // HCommon.Analytics directly.
            LogCustomEvent(customEvent);
        }
    }
}
