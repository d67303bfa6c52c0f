/*
 * Pauses the continue countdown; progress and IsOn are kept so it can be resumed.
 */
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.GameplayUI.Continue.Commands
{
    public class StopContinueTimerCommand : HCommand
    {
        [Inject] private IContinueTimerModel continueTimer;


        public override void Execute()
        {
            continueTimer.StopTimer();
        }
    }
}
