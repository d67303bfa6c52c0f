/*
 * A context for the hidden developer tools. It spawns the activator, binds the dev views to their
 * mediators and their scene instances, and on launch registers the debug actions in order.
 */
using CalsaLio.Development.API;
using CalsaLio.Development.Implementation.Activator;
using CalsaLio.Development.Implementation.Commands;
using CalsaLio.Development.Implementation.Configs;
using CalsaLio.Development.Implementation.DevButtons;
using CalsaLio.Development.Implementation.FPS;
using CalsaLio.Development.Implementation.Signals;
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.Development.Context
{
    public class DevelopmentContext : HContext
    {
        private readonly DevelopmentContextView devContextView;
        
        public DevelopmentContext(MonoBehaviour view) : base(view)
        {
            // The view's spawners and softCurrencyValue feed the value bindings made in
            // mapBindings.
            devContextView = view as DevelopmentContextView;
            devContextView.SpawnActivator();
        }

        protected override void mapBindings()
        {
            // There is no CrossContext here, so the FPS model is shared only inside this context.
            injectionBinder.Bind<IFPSCounterModel>().To<FPSCounterModel>().ToSingleton();
            
            mediationBinder.BindView<DevPanelActivator>().ToMediator<DevPanelActivatorMediator>();
            mediationBinder.BindView<Implementation.DevButtons.DevButtons>().ToMediator<DevButtonsMediator>();
            mediationBinder.BindView<FPSCounterText>().ToMediator<FPSCounterTextMediator>();

            // The int is bound by name, so only injections asking for DevKeys.SoftCurrencyValue
            // receive it.
            injectionBinder.Bind<int>().ToValue(devContextView.SoftCurrencyValue).ToName(DevKeys.SoftCurrencyValue);
            injectionBinder.Bind<FPSCounterText>().ToValue(devContextView.FPS);
            injectionBinder.Bind<IDevButtons>().ToValue(devContextView.DevButtons);
            injectionBinder.Bind<ConfigsWindow>().ToValue(devContextView.ConfigsWindow);

            // InSequence placed before the To calls still applies to the whole binding.
            commandBinder.Bind<InitDevActionsSignal>()
                .InSequence()
                .To<AddIncreseSoftCurrencyDevAction>()
                .To<AddToggleFPSDevAction>()
                .To<AddLogConfigsDevAction>()
                .To<AddClearPrefsAndQuitAction>();
        }

        public override void Launch()
        {
            base.Launch();
            
            // Dispatching after base.Launch runs the four Add commands in sequence once all
            // bindings exist.
            injectionBinder.GetInstance<InitDevActionsSignal>().Dispatch();
        }
    }
}
