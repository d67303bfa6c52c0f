/*
 * Holds the current score in memory and the best score in HPlayerPrefs, and dispatches a signal
 * whenever either one is set. The best score changes only through TryUpdateBestScore, because its
 * setter is private.
 */
using CalsaLio.Utils.PlayerPrefs;
using JetBrains.Annotations;

namespace CalsaLio.Score {
    [UsedImplicitly]
    public class ScoreModel : IScoreModel {
        private const string BEST_SCORE_KEY = "CalsaLio.Game.BestScore";
        
        private int currentScore;

        #region Properties

        [Inject]
        public OnCurrentScoreChangeSignal OnCurrentScoreChange { get; private set; }
        [Inject]
        public OnBestScoreChangeSignal OnBestScoreChange { get; private set; }
        
        public int CurrentScore {
            get => currentScore;
            // Dispatches on every set, even when the same value is assigned again.
            set {
                currentScore = value;
                OnCurrentScoreChange.Dispatch(value);
            }
        }

        public int BestScore {
            get => HPlayerPrefs.GetInt(BEST_SCORE_KEY, 0);
            private set {
                HPlayerPrefs.SetInt(BEST_SCORE_KEY, value);
                OnBestScoreChange.Dispatch(value);
            }
        }

        #endregion

        #region IScoreModel Methods

        public bool TryUpdateBestScore() {
            // The comparison is strictly greater: with current 50 and best 50, nothing is written
            // and the method returns false, while current 60 stores 60, dispatches it and returns
            // true.
            if (CurrentScore > BestScore) {
                BestScore = CurrentScore;
                return true;
            }

            return false;
        }

        #endregion
    }
}
