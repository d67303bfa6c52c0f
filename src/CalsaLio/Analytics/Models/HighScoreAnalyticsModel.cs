/*
 * Logs a one-time hscore_N event for each fixed threshold a new best score reaches. It remembers
 * the highest threshold logged under a key, so lower thresholds are not sent again.
 */
using CalsaLio.Score;
using CalsaLio.Utils.PlayerPrefs;
using JetBrains.Annotations;

namespace CalsaLio.Analytics.Models
{
    [UsedImplicitly]
    public class HighScoreAnalyticsModel
    {
        private const string HIGHEST_SCORE_LOGGED_KEY = "CalsaLio.Analytics.Model.HighestScoreLogged";
        
        private readonly int[] highScoresToLog = {10, 25, 50, 75, 100, 150, 200, 250, 500, 1000};
        private readonly IntPP highestScoreLogged = new IntPP(HIGHEST_SCORE_LOGGED_KEY);
        
        [Inject] private IAnalyticsService analytics;
        [Inject] private AnalyticsEventFactory factory;
        [Inject] private OnBestScoreChangeSignal onBestScoreChange;

        public void Init()
        {
            onBestScoreChange.AddListener(OnBestScore);
        }

        private void OnBestScore(int newBestScore)
        {
            // Walks the thresholds in ascending order and stops at the first one above the new
            // best. For example, a best of 60 with 25 already logged sends only hscore_50 and
            // leaves the stored value at 50.
            for (var i = 0; i < highScoresToLog.Length && highScoresToLog[i] <= newBestScore; i++)
            {
                var currentHighscore = highScoresToLog[i];
                if (currentHighscore > highestScoreLogged)
                {
                    LogHighScore(currentHighscore);
                }
            }
        }

        private void LogHighScore(int value)
        {
            analytics.LogEvent(factory.CreateEvent("hscore_" + value).ST1("gameplay"));
            // Updating inside the loop makes later thresholds in the same call compare against the
            // newest logged one.
            highestScoreLogged.Value = value;
        }
    }
}
