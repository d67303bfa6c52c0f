/*
 * Binds the current score and gameplay best score views to their mediators when the gameplay UI
 * context maps its bindings.
 */
using CalsaLio.GameplayUI.Score;
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Score
{
    public class BindScoreViewsCommand : HBindCommand
    {
        public override void Execute()
        {
            mediationBinder.BindView<CurrentScoreView>().ToMediator<CurrentScoreMediator>();
            mediationBinder.BindView<GameplayBestScoreView>().ToMediator<GameplayBestScoreMediator>();
        }
    }
}
