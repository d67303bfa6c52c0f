/*
 * Shows the best score only between rounds. The label appears when a continue countdown starts or
 * the game is lost, and disappears on restart or continue. Its text follows the model's best score
 * throughout.
 */
using CalsaLio.Core.Signals;
using CalsaLio.GameplayUI.Continue;
using CalsaLio.GameplayUI.Score;
using CalsaLio.Score;
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Score
{
    public class GameplayBestScoreMediator : HMediator<GameplayBestScoreView>
    {
        [Inject] private OnContinueStartSignal continueStart;
        [Inject] private IScoreModel score;
        [Inject] private GameRestartSignal gameRestart;
        [Inject] private GameContinueSignal gameContinue;
        [Inject] private GameLostSignal gameLost;


        public override void OnRegister()
        {
            score.OnBestScoreChange.AddListener(view.SetScore);
            // Seeds the label with the current best score, since the change event fires only on
            // later updates.
            view.SetScore(score.BestScore);
            
            
            gameRestart.AddListener(view.Hide);
            gameContinue.AddListener(view.Hide);
            
            continueStart.AddListener(view.Show);
            gameLost.AddListener(view.Show);
            
            // Hidden after the text is set, so the first show already has the right value.
            view.Hide();
        }


        public override void OnRemove()
        {
            score.OnBestScoreChange.RemoveListener(view.SetScore);
            
            gameRestart.RemoveListener(view.Hide);
            gameContinue.RemoveListener(view.Hide);
            
            continueStart.RemoveListener(view.Show);
            gameLost.RemoveListener(view.Show);
        }
    }
}
