/*
 * Shows the current score: it writes the model's value at registration and then rewrites the label
 * on each change event until removal.
 */
using CalsaLio.GameplayUI.Score;
using CalsaLio.Score;
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Score
{
    public class CurrentScoreMediator : HMediator<CurrentScoreView>
    {
        [Inject] private IScoreModel score;

        
        public override void OnRegister()
        {
            score.OnCurrentScoreChange.AddListener(view.SetScore);
            view.SetScore(score.CurrentScore);
        }


        public override void OnRemove()
        {
            score.OnCurrentScoreChange.RemoveListener(view.SetScore);
        }
    }
}
