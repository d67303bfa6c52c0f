/*
 * Wires the window system into StrangeIoC. It binds the window model and the scene's
 * WindowFactory, attaches the sound and close-button mediators, and queues the commands that bind
 * each kind of window.
 */
using CalsaLio.AsyncLoader.Commands;
using CalsaLio.Economy;
using CalsaLio.Economy.Currency.Bonus.Commands;
using CalsaLio.Leaderboards;
using CalsaLio.Profile.Avatars;
using CalsaLio.Quit;
using CalsaLio.Settings;
using CalsaLio.Strange;
using CalsaLio.Strange.Audio;
using CalsaLio.Windows.Audio;
using CalsaLio.Windows.Commands;
using CalsaLio.Windows.Factory;
using UnityEngine;

namespace CalsaLio.Windows.Context
{
    public class WindowContext : HContext
    {
        public WindowContext(MonoBehaviour view) : base(view)
        {
        }

        protected override void mapBindings()
        {
            // The IWindowModel binding is a cross-context singleton, so other contexts that inject
            // it share one WindowModel.
            Debug.Log("[WindowContext] mapBindings()");

            // MODELS
            injectionBinder
                .Bind<IWindowModel>().To<WindowModel>()
                .ToSingleton().CrossContext();

            // This resolves once, when mapBindings runs, to whichever active WindowFactory is in
            // the loaded scenes; a factory created later is not seen.
            injectionBinder
                .Bind<WindowFactory>().ToValue(Object.FindObjectOfType<WindowFactory>()).CrossContext();

            // Window Sound Mediator
            mediationBinder.BindView<WindowSound>()
                .ToMediator<WindowSoundMediator>();

            // Close Window Button
            mediationBinder.BindView<CloseWindowButton>()
                .ToMediator<CloseWindowMediator>()
                .ToMediator<HButtonSoundMediator>();

            // COMMANDS
            commandBinder.Bind<HMapContextBindingsSignal>()
                .To<BindAsyncLoaderCommand>()
                .To<BindCurrencyBonusWindowCommand>()
                .To<BindSettingsWindowCommand>()
                .To<BindLeaderboardsWindowCommand>()
                .To<BindAvatarsWindowCommand>()
                .To<BindCustomizationWindowCommand>()
                .To<BindQuitWindowCommand>()
                .To<BindWindowsAnalyticsCommand>()
                .InSequence();

            // The binding commands above run one at a time in listed order, ending with
            // BindWindowsAnalyticsCommand. Model initialisation sits on its own signal.
            commandBinder.Bind<HPostContextBindingsSignal>()
                .To<InitWindowModelCommand>()
                .InSequence();
        }
    }
}
