/*
 * Makes the seven game flow signals cross-context singletons, so a dispatch from any context
 * reaches the commands bound here, and lists the commands each signal runs.
 */
using CalsaLio.Ads.Commands;
using CalsaLio.API.Commands;
using CalsaLio.Core.Signals;
using CalsaLio.Economy.Currency.Bonus.Commands;
using CalsaLio.GameplayUI.Continue.Commands;
using CalsaLio.Loader;
using CalsaLio.Score;
using CalsaLio.Statistics.Commands;
using CalsaLio.Strange;

namespace CalsaLio.Core.Commands
{
    public class BindGameSignalsCommand : HBindCommand
    {
        public override void Execute()
        {
            injectionBinder.Bind<GameStartSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<GamePauseSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<GameResumeSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<GameLostSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<GameEndSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<GameRestartSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<GameContinueSignal>().ToSingleton().CrossContext();

            commandBinder.Bind<GameStartSignal>().To<UpdateLastGameStartTimeCommand>();
            commandBinder.Bind<GamePauseSignal>().To<HApiPauseCommand>();
            commandBinder.Bind<GameResumeSignal>().To<HApiResumeCommand>();
            // UpdateLastGameDurationCommand comes before HandleGameLostCommand, which reads
            // LastGameDuration to decide on a continue offer. When no offer is shown,
            // HandleGameLostCommand dispatches GameEndSignal, which runs the chain below.
            commandBinder.Bind<GameLostSignal>().To<UpdateLastGameDurationCommand>().To<IncrementDeathsCommand>().To<HandleGameLostCommand>().To<TryShowDeathAdCommand>();
            commandBinder.Bind<GameEndSignal>().To<UpdateBestScoreCommand>().To<UpdateGamesPlayedCommand>().To<RefreshCurrencyBonusStatusCommad>();
            // Restart reloads gameplay and resets the score and continue timer, the same steps
            // CoreContext runs at launch, before a restart ad may be tried.
            commandBinder.Bind<GameRestartSignal>().To<LoadGameplayCommand>().To<ResetCurrentScoreCommand>().To<ResetContinueTimerCommand>().To<TryShowRestartAdCommand>();
            commandBinder.Bind<GameContinueSignal>().To<HApiContinueCommand>();
        }
    }
}
