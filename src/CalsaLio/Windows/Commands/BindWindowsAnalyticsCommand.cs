/*
 * Adds analytics mediators to settings toggles, buttons and windows in the mediation binder, so
 * each of those views gets one alongside its existing mediators.
 */
using CalsaLio.Analytics.Mediators;
using CalsaLio.Leaderboards;
using CalsaLio.Profile.Avatars;
using CalsaLio.Quit;
using CalsaLio.Settings;
using CalsaLio.Settings.About;
using CalsaLio.Strange;

namespace CalsaLio.Windows.Commands
{
    public class BindWindowsAnalyticsCommand : HBindCommand
    {
        public override void Execute()
        {
            // GetBinding extends the binding already registered for a view type, so the commands
            // that bind these views must run first. WindowContext lists this command last.
            mediationBinder
                .GetBinding<SfxToggle>()
                .To<SfxAnalyticsMediator>();

            mediationBinder
                .GetBinding<MusicToggle>()
                .To<MusicAnalyticsMediator>();

            mediationBinder
                .GetBinding<AboutButton>()
                .To<AboutButtonAnalyticsMediator>();

            // The window types are bound here with Bind instead.
            mediationBinder
                .Bind<QuitWindow>()
                .To<QuitWindowAnalyticsMediator>();

            mediationBinder
                .GetBinding<CloseApplicationButton>()
                .To<CloseApplicationAnalyticsMediator>();

            mediationBinder
                .Bind<LeaderboardWindow>()
                .To<LeaderboardWindowAnalyticsMediator>();

            mediationBinder
                .Bind<AboutWindow>()
                .To<AboutWindowAnalyticsMediator>();

            mediationBinder
                .Bind<SettingsWindow>()
                .To<SettingsWindowAnalyticsMediator>();
        }
    }
}
