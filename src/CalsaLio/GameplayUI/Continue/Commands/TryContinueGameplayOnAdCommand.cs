/*
 * Handles an ad result. For the continue placement, a finished ad continues the game and any other
 * result ends it; results for other placements are ignored.
 */
using CalsaLio.Ads.Data;
using CalsaLio.Core.Signals;
using CalsaLio.Strange;


namespace CalsaLio.GameplayUI.Continue.Commands
{
    public class TryContinueGameplayOnAdCommand : HCommand
    {
        [Inject] private AdResultData resultData;
        [Inject] private GameContinueSignal gameContinue;
        [Inject] private GameEndSignal gameEnd;


        public override void Execute()
        {
            if (resultData.placement == AdPlacement.Continue)
            {
                // Only Finished continues the game; any other result for this placement ends it.
                if (resultData.result == AdResult.Finished)
                {
                    gameContinue.Dispatch();
                }
                else
                {
                    gameEnd.Dispatch();
                }
            }
        }
    }
}
