/*
 * Logs music_turned_on when the toggle reports true and music_turned_off when it reports false,
 * both tagged menu and options, each time the music toggle is clicked.
 */
using CalsaLio.Settings;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Mediators
{
    public class MusicAnalyticsMediator : HToggleMediator<MusicToggle>
    {
        [Inject] private IAnalyticsService analytics;
        [Inject] private AnalyticsEventFactory factory;
        
        protected override void OnClick(bool value)
        {
            LogEvent(value ? "music_turned_on" : "music_turned_off");
        }

        private void LogEvent(string eventName)
        {
            analytics.LogEvent(factory.CreateEvent(eventName)
                .ST1("menu").ST2("options"));
        }
    }
}
