/*
 * Restarts the continue countdown if it was running, or ends the game when no continue ad is
 * ready.
 */
using CalsaLio.Ads;
using CalsaLio.Ads.Data;
using CalsaLio.Core.Signals;
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.GameplayUI.Continue.Commands
{
    public class ResumeContinueTimerCommand : HCommand
    {
        [Inject] private IContinueTimerModel continueTimer;
        [Inject] private GameEndSignal gameEnd;
        [Inject] private IAdsModel adsModel;


        public override void Execute()
        {
            if (!continueTimer.IsOn)
            {
                // IsOn stays true after StopTimer, so this resumes a countdown that was stopped
                // but not continued or skipped, and its time passed is kept.
                return;
            }
            
            if (adsModel.IsAdReady(AdPlacement.Continue))
            {
                continueTimer.StartTimer();
            }
            else
            {
                gameEnd.Dispatch();
            }
        }
    }
}
