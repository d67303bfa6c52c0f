/*
 * Binds the ads model and its three signals as cross-context singletons and attaches commands to
 * each signal. Showing an ad stops the continue timer and mutes sound. Completing an ad updates
 * the last ad time, death mark and displayed count, resumes the timer, attempts continue and
 * currency handling, and restores sound.
 */
using CalsaLio.Ads.Signals;
using CalsaLio.Audio.Commands;
using CalsaLio.GameplayUI.Continue.Commands;
using CalsaLio.Strange;
using CalsaLio.Economy.Currency.Bonus.Commands;

namespace CalsaLio.Ads.Commands
{
    public class BindAdsCommand : HBindCommand
    {
        public override void Execute()
        {
            injectionBinder.Bind<IAdsModel>().To<MoPubAdsModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnAdShowSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnAdCompleteSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<ShowCustomAdSignal>().ToSingleton().CrossContext();

            commandBinder.Bind<OnAdShowSignal>()
                .To<StopContinueTimerCommand>()
                .To<MuteSoundOnAdCommand>();

            commandBinder.Bind<OnAdCompleteSignal>()
                .To<UpdateLastAdTimeCommand>()
                .To<UpdateLastAdDeathCommand>()
                .To<IncrementAdsDisplayedCountCommand>()
                .To<ResumeContinueTimerCommand>()
                .To<TryContinueGameplayOnAdCommand>()
                .To<TryCollectCurrencyOnAdCommand>()
                .To<RestoreSoundAfterAdCommand>();
            
            // A custom ad request is handled by ShowCustomAdCommand alone.
            commandBinder.Bind<ShowCustomAdSignal>()
                .To<ShowCustomAdCommand>();
        }
    }
}
