/*
 * Sets the current score to 0, which also dispatches OnCurrentScoreChange with 0.
 */
using CalsaLio.Strange;

namespace CalsaLio.Score {
    public class ResetCurrentScoreCommand : HCommand {
        [Inject]
        private IScoreModel score;

        public override void Execute() {
            score.CurrentScore = 0;
        }
    }
}
