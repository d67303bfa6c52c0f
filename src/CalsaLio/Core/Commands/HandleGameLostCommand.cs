/*
 * Decides after a loss whether to offer a continue or to end the game at once.
 */
using CalsaLio.Ads;
using CalsaLio.Ads.Configs;
using CalsaLio.Ads.Data;
using CalsaLio.Config;
using CalsaLio.Core.Signals;
using CalsaLio.GameplayUI.Continue;
using CalsaLio.Statistics.API;
using CalsaLio.Strange;

namespace CalsaLio.Core.Commands
{
    public class HandleGameLostCommand : HCommand
    {
        [Inject]
        private IContinueTimerModel continueTimer;

        [Inject]
        private GameEndSignal gameEnd;

        [Inject]
        private IAdsModel adsModel;

        [Inject]
        private IConfigService configService;

        [Inject]
        private ISessionStatistics sessionStatistics;

        public override void Execute()
        {
            if (!TryShowContinueButton())
            {
                gameEnd.Dispatch();
            }
        }

        private bool TryShowContinueButton()
        {
            // Because of short-circuit order, the continue timer is started only when the config
            // allows it and a continue ad is ready. If StartTimer returns false, the game ends
            // too.
            return ShouldShowContinue() && adsModel.IsAdReady(AdPlacement.Continue) && continueTimer.StartTimer();
        }

        private bool ShouldShowContinue()
        {
            ContinueAdConfig continueAdConfig = configService.GetConfig<ContinueAdConfig>();
            // Example: ButtonMinGameplayTime 10 and LastGameDuration 7 give false, so
            // GameEndSignal is dispatched right away.
            bool isGameDurationReached = sessionStatistics.LastGameDuration >= continueAdConfig.ButtonMinGameplayTime;

            return continueAdConfig.IsAdEnabled && isGameDurationReached;
        }
    }
}
