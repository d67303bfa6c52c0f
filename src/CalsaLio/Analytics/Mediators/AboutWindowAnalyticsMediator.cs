/*
 * Logs about_closed, tagged menu and options, when the About window raises its hide event, using
 * the subscription made by the base window mediator.
 */
using CalsaLio.Settings.About;

namespace CalsaLio.Analytics.Mediators
{
    public class AboutWindowAnalyticsMediator : WindowBaseAnalyticsMediator<AboutWindow>
    {
        [Inject] private IAnalyticsService analytics;
        [Inject] private AnalyticsEventFactory factory;
        
        protected override void LogCloseEvent()
        {
            analytics.LogEvent(factory.CreateEvent("about_closed").ST1("menu").ST2("options"));
        }
    }
}
