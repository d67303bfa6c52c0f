/*
 * Logs an avatar change as a menu event tagged options and profile, with no value set.
 */
namespace CalsaLio.Analytics.Commands {
    public class AvatarChangedAnalyticsCommand : AnalyticsCommand {
        public override void Execute() {
            analytics.LogEvent(Event(AnalyticsCategory.Menu.Options.Profile.AVATAR_CHANGED)
                .ST1(AnalyticsCategory.MENU)
                .ST2(AnalyticsCategory.Menu.OPTIONS)
                .ST3(AnalyticsCategory.Menu.Options.PROFILE));
        }
    }
}
