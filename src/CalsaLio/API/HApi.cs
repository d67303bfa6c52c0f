/*
 * Gives game code one static entry point to start and lose games, read configs, keep custom saves,
 * scores and soft currency, play audio, show reward ads, add dev actions, send analytics and read
 * statistics. Init takes the injection binder, resolves each service once and keeps it in a static
 * field that the other members forward to, so Init must run first. Game flow calls resolve a
 * signal from the binder on each call and dispatch it rather than acting directly. Before Init,
 * the custom save and best score members check the save model for null and fall back instead of
 * failing.
 */
using CalsaLio.Ads;
using CalsaLio.Ads.Data;
using CalsaLio.Analytics;
using CalsaLio.Audio.API;
using CalsaLio.Config;
using CalsaLio.Core.Signals;
using CalsaLio.Development.API;
using CalsaLio.Economy;
using CalsaLio.Save;
using CalsaLio.Score;
using CalsaLio.Statistics.API;
using JetBrains.Annotations;
using strange.extensions.injector.api;
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.API
{
    public static class HApi
    {
        #region Properties
        
        /// <summary>
        /// Plain settable delegates: assigning with = replaces an earlier handler, while +=
        /// combines them; nothing in this class invokes them.
        /// </summary>
        [PublicAPI] public static UnityAction<bool> OnGamePause { get; set; }
        
        [PublicAPI] public static UnityAction OnGameContinue { get; set; }
        
        [PublicAPI] public static UnityAction<CustomizationID> OnCustomizationItemActivated { get; set; }

        #endregion

        #region Fields
        
        /// <summary>
        /// Filled by Init and null until then.
        /// </summary>
        private static IDevCustomActionsModel devCustomActionsModel;
        private static IInjectionBinder injectionBinder;
        private static ICustomSaveModel customSaveModel;
        private static IScoreModel scoreModel;
        private static IConfigService configService;
        private static IAudioPlayerModel audioPlayer;
        private static IEconomyModel economyModel;
        private static IAdsModel adsModel;
        private static IAnalyticsService analyticsService;
        private static AnalyticsEventFactory analyticsEventFactory;
        private static ILifetimeStatistics lifetimeStatistics;

        #endregion

        #region API
        
        /// <summary>
        /// Resolves the signal anew on each call and dispatches it without payload; the handlers
        /// bound to it do the work.
        /// </summary>
        [PublicAPI]
        public static void StartGame() => injectionBinder.GetInstance<GameStartSignal>().Dispatch();

        [PublicAPI]
        public static void LoseGame() => injectionBinder.GetInstance<GameLostSignal>().Dispatch();

        [PublicAPI]
        public static T GetConfig<T>() where T : AbstractConfig => configService.GetConfig<T>();

        /// <summary>
        /// Without a save model, for example before Init, a fresh default T is returned, hence the
        /// new() constraint.
        /// </summary>
        [PublicAPI] public static T GetCustomSave<T>() where T : new() =>
            customSaveModel == null ? new T() : customSaveModel.GetCustom<T>();

        /// <summary>
        /// Without a save model the value is dropped.
        /// </summary>
        [PublicAPI]
        public static void SetCustomSave<T>(T save)
        {
            if (customSaveModel != null)
                customSaveModel.SetCustom(save);
        }

        [PublicAPI]
        public static void SetCurrentScore(int score) => scoreModel.CurrentScore = score;

        [PublicAPI]
        public static void UpdateBestScore() => injectionBinder.GetInstance<UpdateBestScoreSignal>().Dispatch();

        [PublicAPI] public static int GetBestScore() => customSaveModel == null ? 0 : scoreModel.BestScore;

        [PublicAPI]
        public static void AddSoftCurrency(int amount) => economyModel.SoftCurrency += amount;

        /// <summary>
        /// Deducts only when the balance covers the amount: with 50 coins, 30 leaves 20 and returns
        /// true, while 80 returns false and leaves 50.
        /// </summary>
        [PublicAPI]
        public static bool TryRemoveSoftCurrency(int amount)
        {
            if (economyModel.SoftCurrency >= amount)
            {
                economyModel.SoftCurrency -= amount;
                return true;
            }

            return false;
        }

        [PublicAPI] public static int GetSoftCurrency() => economyModel.SoftCurrency;

        [PublicAPI] public static string GetActiveCustomizationItemID(string category) =>
            economyModel.GetActiveCustomizationItemID(category);

        [PublicAPI]
        public static AudioSource PlaySfx(AudioClip clip) => audioPlayer.PlaySfx(clip);

        [PublicAPI]
        public static AudioSource PlayMusic(AudioClip clip) => audioPlayer.PlayMusic(clip);

        [PublicAPI] public static bool IsCustomRewardAdReady() => adsModel.IsAdReady(AdPlacement.Custom);

        /// <summary>
        /// The callback rides as the signal's payload; the signal's handler decides when, and with
        /// which flag, to call it.
        /// </summary>
        [PublicAPI]
        public static void ShowCustomRewardAd(UnityAction<bool> onComplete) => injectionBinder
            .GetInstance<ShowCustomAdSignal>()
            .Dispatch(onComplete);
        
        [PublicAPI]
        public static void AddCustomDevAction(string name, UnityAction action) => devCustomActionsModel.AddCustomAction(name, action);

        [PublicAPI]
        public static void RemoveCustomDevAction(string name) => devCustomActionsModel.RemoveCustomAction(name);

        /// <summary>
        /// Builds the event by name, lets each parameter try to add itself, then logs the event
        /// once; with no parameters only the name is sent.
        /// </summary>
        [PublicAPI]
        public static void SendAnalyticsEvent(string name, params AnalyticsParamData[] parameters)
        {
            var analyticsEvent = analyticsEventFactory.CreateEvent(name);
            foreach (var parameter in parameters)
                parameter.TryAddToEvent(analyticsEvent);

            analyticsService.LogEvent(analyticsEvent);
        }

        [PublicAPI] public static int GetGamesPlayedCount() => lifetimeStatistics.GamesPlayed;

        #endregion

        #region Methods

        /// <summary>
        /// Calling it again with another binder replaces every cached service; the binder is also
        /// kept for resolving signals later.
        /// </summary>
        public static void Init(IInjectionBinder newInjectionBinder)
        {
            injectionBinder = newInjectionBinder;
            customSaveModel = injectionBinder.GetInstance<ICustomSaveModel>();
            scoreModel = injectionBinder.GetInstance<IScoreModel>();
            configService = injectionBinder.GetInstance<IConfigService>();
            audioPlayer = injectionBinder.GetInstance<IAudioPlayerModel>();
            economyModel = injectionBinder.GetInstance<IEconomyModel>();
            devCustomActionsModel = injectionBinder.GetInstance<IDevCustomActionsModel>();
            adsModel = injectionBinder.GetInstance<IAdsModel>();
            analyticsService = injectionBinder.GetInstance<IAnalyticsService>();
            analyticsEventFactory = injectionBinder.GetInstance<AnalyticsEventFactory>();
            lifetimeStatistics = injectionBinder.GetInstance<ILifetimeStatistics>();
        }

        #endregion
    }
}
