/*
 * Keeps a BestScoreView in sync: it subscribes to best-score changes, then writes the current best
 * once so the text is right before any change arrives, and OnRemove drops the subscription.
 */
using CalsaLio.Strange;

namespace CalsaLio.Score {
    public class BestScoreMediator : HMediator<BestScoreView> {
        [Inject]
        private IScoreModel score;

        #region HMediator Methods

        public override void OnRegister() {
            score.OnBestScoreChange.AddListener(view.SetScore);
            view.SetScore(score.BestScore);
        }

        public override void OnRemove() {
            score.OnBestScoreChange.RemoveListener(view.SetScore);
        }

        #endregion
    }
}
