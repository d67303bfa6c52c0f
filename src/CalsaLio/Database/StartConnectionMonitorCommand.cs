/*
 * A command step that starts listening for database connection changes.
 */
using CalsaLio.Strange;

namespace CalsaLio.Database
{
    public class StartConnectionMonitorCommand : HCommand
    {
        public override void Execute()
        {
            ConnectionMonitor.Start();
        }
    }
}
