/*
 * Logs rank_closed when the leaderboard window hides, with the same menu and button tags and
 * current game state that the button uses for rank_clicked.
 */
using CalsaLio.Analytics.Models;
using CalsaLio.Leaderboards;

namespace CalsaLio.Analytics.Mediators
{
    public class LeaderboardWindowAnalyticsMediator : WindowBaseAnalyticsMediator<LeaderboardWindow>
    {
        [Inject] private IAnalyticsService analytics;
        [Inject] private AnalyticsEventFactory factory;
        [Inject] private GameStateAnalyticsModel gameStateAnalytics;
        
        protected override void LogCloseEvent()
        {
            analytics.LogEvent(factory.CreateEvent("rank_closed")
                .ST1("menu").ST2("button").ST3(gameStateAnalytics.State));
        }
    }
}
