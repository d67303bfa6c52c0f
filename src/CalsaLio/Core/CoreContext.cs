/*
 * Binds the dev actions, profile and save models and the scene's AvatarsFactory, then drives three
 * command sequences. The binding commands register each module, the post-binding commands
 * initialise them, and the launch commands load the UI and gameplay. Within each sequence a
 * command finishes before the next one starts.
 */
using CalsaLio.Analytics;
using CalsaLio.Analytics.Commands;
using CalsaLio.Audio.Commands;
using CalsaLio.Auth;
using CalsaLio.Config;
using CalsaLio.Core.Commands;
using CalsaLio.Database;
using CalsaLio.Development.API;
using CalsaLio.Firebase;
using CalsaLio.Loader;
using CalsaLio.Profile;
using CalsaLio.Profile.Avatars;
using CalsaLio.Save;
using CalsaLio.Score;
using CalsaLio.Statistics.Commands;
using CalsaLio.Strange;
using CalsaLio.Windows.Commands;
using UnityEngine;

namespace CalsaLio.Core
{
    public class CoreContext : HContext
    {
        public CoreContext(MonoBehaviour view) : base(view)
        {
        }

        protected override void mapBindings()
        {
            Debug.Log("[CoreContext] mapBindings()");

            injectionBinder.Bind<IDevCustomActionsModel>().To<DevCustomActionsModel>().ToSingleton().CrossContext();

            injectionBinder.Bind<IProfileModel>().To<ProfileModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<ICustomSaveModel>().To<CustomSaveModel>().ToSingleton().CrossContext();

            // FindObjectOfType runs once, at mapping time, so the binding holds whichever
            // AvatarsFactory is in the loaded scenes then, or null if there is none.
            injectionBinder.Bind<AvatarsFactory>().ToValue(Object.FindObjectOfType<AvatarsFactory>()).CrossContext();

            // Order matters here: BindCoreAnalyticsCommand extends signal bindings made by the
            // ads, game-signal and economy commands listed before it.
            commandBinder.Bind<HMapContextBindingsSignal>()
                .To<BindAudioCommand>()
                .To<BindStatisticsCommand>()
                .To<BindAuthCommand>()
                .To<BindConfigCommand>()
                .To<Leaderboards.BindCoreLeaderboardsCommand>()
                .To<BindScoreCommand>()
                .To<GameplayUI.Continue.Commands.BindContinueCommand>()
                .To<Ads.Commands.BindAdsCommand>()
                .To<BindGameSignalsCommand>()
                .To<Economy.BindCoreEconomyCommand>()
                .To<BindCoreAnalyticsCommand>()
                .To<Purchases.Commands.BindPurchasesCommand>()
                .InSequence();

            // InitConfigCommand runs before the other initialisers here, and
            // CreateFirebaseAppCommand runs before the auth, analytics and connection monitor
            // steps.
            commandBinder.Bind<HPostContextBindingsSignal>()
                .To<SetTargetFrameRateCommand>()
                .To<StartWindowContextCommand>()
                .To<InitConfigCommand>()
                .To<CreateFirebaseAppCommand>()
                .To<InitAuthCommand>()
                .To<GameplayUI.Continue.Commands.InitContinueTimerCommand>()
                .To<InitEconomyCommand>()
                .To<Economy.Currency.Bonus.Commands.InitCurrencyBonusCommand>()
                .To<Economy.RetentionBonus.Commands.InitRetentionBonusCommand>()
                .To<InitProfileCommand>()
                .To<InitAudioCommand>()
                .To<InitAnalyticsCommand>()
                .To<Ads.Commands.InitAdsCommand>()
                .To<API.Commands.InitHApiCommand>()
                .To<StartConnectionMonitorCommand>()
                .To<SignInAuthCommand>()
                .To<Purchases.Commands.InitPurchasesCommand>()
                .InSequence();

            // UpdateSessionsCountCommand runs first and the dev context may start next. Gameplay
            // UI is loaded before gameplay, then the score and continue timer are reset as on a
            // restart.
            commandBinder.Bind<HLaunchContextSignal>()
                .To<UpdateSessionsCountCommand>()
                .To<Development.Implementation.Commands.TryStartDevContextCommand>()
                .To<OnAppStartAnalyticsEventCommand>()
                .To<LoadGameplayUICommand>()
                .To<LoadGameplayCommand>()
                .To<ResetCurrentScoreCommand>()
                .To<GameplayUI.Continue.Commands.ResetContinueTimerCommand>()
                .InSequence();
        }
    }
}
