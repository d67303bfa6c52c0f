/*
 * Shows the continue button when the countdown starts, drains its fill on each timer update, and
 * hides it when the game ends or continues. A click tries to show the continue ad, and only if
 * that succeeds does it stop the timer and disable further continues.
 */
using CalsaLio.Ads;
using CalsaLio.Ads.Data;
using CalsaLio.Core.Signals;
using CalsaLio.GameplayUI.Continue;
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Continue
{
    public class ContinueButtonMediator : HButtonMediator<ContinueButton>
    {
        [Inject] private IContinueTimerModel continueTimer;
        [Inject] private GameEndSignal gameEnd;
        [Inject] private GameContinueSignal gameContinue;
        [Inject] private IAdsModel adsModel;


        public override void OnRegister()
        {
            base.OnRegister();
            gameEnd.AddListener(Hide);
            gameContinue.AddListener(Hide);
            continueTimer.OnStart.AddListener(Show);
            continueTimer.OnUpdate.AddListener(SetProgress);
            
            // Starts with a full fill and stays hidden until a countdown starts.
            view.SetProgress(1f);
            view.Hide(false);
        }


        public override void OnRemove()
        {
            base.OnRemove();
            gameEnd.RemoveListener(Hide);
            gameContinue.RemoveListener(Hide);
            continueTimer.OnStart.RemoveListener(Show);
            continueTimer.OnUpdate.RemoveListener(SetProgress);
        }

        
        private void SetProgress(ContinueProgress continueProgress)
        {
            view.SetProgress(continueProgress.CountdownPercent);
        }


        protected override void OnClick()
        {
            // If the ad cannot be shown, the timer keeps running and the player can still skip or
            // wait it out.
            if (adsModel.TryShowAd(AdPlacement.Continue))
            {
                continueTimer.Continue();
            }
        }
    }
}
