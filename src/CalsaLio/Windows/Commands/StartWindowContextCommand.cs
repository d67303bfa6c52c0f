/*
 * Looks up the registered WindowContext through HContext.GetContext and starts it.
 */
using CalsaLio.Strange;
using CalsaLio.Windows.Context;

namespace CalsaLio.Windows.Commands
{
    public class StartWindowContextCommand : HCommand
    {
        public override void Execute()
        {
            HContext.GetContext<WindowContext>()
                .Start();
        }
    }
}
