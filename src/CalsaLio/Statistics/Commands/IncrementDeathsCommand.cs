/*
 * Adds one to the session death count, which lives in memory for the running session only.
 */
using CalsaLio.Statistics.API;
using CalsaLio.Strange;

namespace CalsaLio.Statistics.Commands {
    public class IncrementDeathsCommand : HCommand {
        [Inject]
        private ISessionStatistics sessionStatistics;
        
        public override void Execute() {
            sessionStatistics.DeathsCount++;
        }
    }
}
