/*
 * Calls Init on the injected window model; WindowContext runs it on HPostContextBindingsSignal.
 */
using CalsaLio.Strange;

namespace CalsaLio.Windows.Commands
{
    public class InitWindowModelCommand : HCommand
    {
        [Inject] private IWindowModel window;

        public override void Execute()
        {
            window.Init();
        }
    }
}
