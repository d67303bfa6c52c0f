/*
 * Tracks a coarse game state string used in analytics tags: it starts as menu, becomes pause or
 * game_end on those signals, and returns to menu on restart.
 */
using CalsaLio.Core.Signals;
using JetBrains.Annotations;

namespace CalsaLio.Analytics.Models
{
    [UsedImplicitly]
    public class GameStateAnalyticsModel
    {
        [Inject] private GamePauseSignal gamePause;
        [Inject] private GameEndSignal gameEnd;
        [Inject] private GameRestartSignal gameRestart;
        
        /// <summary>
        /// Only these three values are ever assigned; pause is left only through end or restart.
        /// </summary>
        private string state = "menu";
        public string State => state;

        public void Init()
        {
            gamePause.AddListener(OnGamePause);
            gameEnd.AddListener(OnGameEnd);
            gameRestart.AddListener(OnGameRestart);
        }

        private void OnGamePause()
        {
            state = "pause";
        }

        private void OnGameEnd()
        {
            state = "game_end";
        }

        private void OnGameRestart()
        {
            state = "menu";
        }
    }
}
