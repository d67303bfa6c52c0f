/*
 * Registers the analytics models, service and event factory as cross-context singletons. It also
 * attaches one analytics command to each ad, game, profile and retention bonus signal it tracks.
 */
using CalsaLio.Ads.Signals;
using CalsaLio.Analytics;
using CalsaLio.Analytics.Commands;
using CalsaLio.Analytics.Models;
using CalsaLio.Core.Signals;
using CalsaLio.Economy.RetentionBonus;
using CalsaLio.Profile.Avatars;
using CalsaLio.Profile.Nicknames;
using CalsaLio.Strange;

namespace CalsaLio.Core.Commands
{
    public class BindCoreAnalyticsCommand : HBindCommand
    {
        public override void Execute()
        {
            injectionBinder.Bind<GameStateAnalyticsModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<IAnalyticsService>().To<Analytics.Services.MainAnalyticsService>().ToSingleton().CrossContext();
            injectionBinder.Bind<AnalyticsEventFactory>().ToSingleton().CrossContext();
            injectionBinder.Bind<CustomizationAnalyticsModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<HighScoreAnalyticsModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<LaunchAnalyticsModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<InputAnalyticsModel>().ToSingleton().CrossContext();

            // GetBinding looks up the binding already made for the signal rather than creating
            // one, so the analytics command is added beside the commands bound there earlier. In
            // CoreContext the ads, game-signal and economy bind commands run before this one.
            commandBinder.GetBinding<OnAdShowSignal>().To<AdShowAnalyticsCommand>();
            commandBinder.GetBinding<OnAdCompleteSignal>().To<AdCompleteAnalyticsCommand>();

            // Game end is tracked and game lost is not, so a loss that leads to a continue offer
            // is not reported as an ended game here.
            commandBinder.GetBinding<GameStartSignal>().To<GameStartAnalyticsCommand>();
            commandBinder.GetBinding<GamePauseSignal>().To<GamePauseAnalyticsCommand>();
            commandBinder.GetBinding<GameResumeSignal>().To<GameResumeAnalyticsCommand>();
            commandBinder.GetBinding<GameEndSignal>().To<GameEndAnalyticsCommand>();

            commandBinder.GetBinding<NicknameChangedSignal>().To<NicknameChangedAnalyticsCommand>();
            commandBinder.GetBinding<AvatarChangedSignal>().To<AvatarChangedAnalyticsCommand>();

            commandBinder.GetBinding<RetentionBonusCollectedSignal>().To<RetentionBonusCollectedAnalyticsCommand>();
        }
    }
}
