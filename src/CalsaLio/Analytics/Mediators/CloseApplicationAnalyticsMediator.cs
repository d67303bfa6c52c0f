/*
 * Logs game_exit_yes, tagged menu and exit, when the close-application button is clicked; the quit
 * window mediator logs the matching game_exit_no.
 */
using CalsaLio.Quit;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Mediators
{
    public class CloseApplicationAnalyticsMediator : HButtonMediator<CloseApplicationButton>
    {
        [Inject] private IAnalyticsService analytics;
        [Inject] private AnalyticsEventFactory factory;

        protected override void OnClick()
        {
            analytics.LogEvent(factory.CreateEvent("game_exit_yes").ST1("menu").ST2("exit"));
        }
    }
}
