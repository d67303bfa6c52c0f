/*
 * Logs game_exited, tagged gameplay, when the restart button is clicked, with the score model's
 * CurrentScore at that moment as the value.
 */
using CalsaLio.GameplayUI.BottomMenu;
using CalsaLio.Score;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Mediators
{
    public class RestartButtonAnalyticsMediator : HButtonMediator<RestartButton>
    {
        [Inject] private IAnalyticsService analytics;
        [Inject] private AnalyticsEventFactory factory;
        [Inject] private IScoreModel score;
        
        protected override void OnClick()
        {
            analytics.LogEvent(factory.CreateEvent("game_exited").ST1("gameplay").Value(score.CurrentScore));
        }
    }
}
