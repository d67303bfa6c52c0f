/*
 * Command that logs a name_changed event, with menu, options and profile as its ST1, ST2 and ST3
 * values, through the inherited analytics service and Event helper.
 */
namespace CalsaLio.Analytics.Commands
{
    public class NicknameChangedAnalyticsCommand : AnalyticsCommand
    {
        public override void Execute()
        {
            analytics.LogEvent(
                Event("name_changed")
                    .ST1("menu")
                    .ST2("options")
                    .ST3("profile"));
        }
    }
}
